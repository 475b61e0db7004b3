/*
 * Holds the catalog of property paths that apply to every item, each exposed as a static field.
 * The fields are "item:" UnindexedPropertyPath values and MapiPropertyTag constants. The static
 * constructor collects a chosen subset, in a fixed order, into a private list. AllPropertyPaths
 * hands out copies of that list, and AppointmentPropertyPath copies it as the front of its own
 * larger list.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    public class ItemPropertyPath
    {
        /// <summary>
        /// Obsolete makes any use of Id raise a compiler warning that names ItemId. Both fields
        /// hold the string "item:ItemId", but they are separate objects, and only ItemId is put in
        /// the list.
        /// </summary>
        [Obsolete("Use ItemId")]
        public static readonly UnindexedPropertyPath Id = new UnindexedPropertyPath("item:ItemId");

        public static readonly UnindexedPropertyPath ItemId = new UnindexedPropertyPath("item:ItemId");
        public static readonly UnindexedPropertyPath ParentId = new UnindexedPropertyPath("item:ParentFolderId");
        public static readonly UnindexedPropertyPath ItemClass = new UnindexedPropertyPath("item:ItemClass");
        public static readonly UnindexedPropertyPath Subject = new UnindexedPropertyPath("item:Subject");
        public static readonly UnindexedPropertyPath MimeContent = new UnindexedPropertyPath("item:MimeContent");
        public static readonly UnindexedPropertyPath Sensitivity = new UnindexedPropertyPath("item:Sensitivity");
        public static readonly UnindexedPropertyPath Body = new UnindexedPropertyPath("item:Body");
        public static readonly UnindexedPropertyPath Attachments = new UnindexedPropertyPath("item:Attachments");
        public static readonly UnindexedPropertyPath Size = new UnindexedPropertyPath("item:Size");
        public static readonly UnindexedPropertyPath Categories = new UnindexedPropertyPath("item:Categories");
        public static readonly UnindexedPropertyPath Importance = new UnindexedPropertyPath("item:Importance");
        public static readonly UnindexedPropertyPath CreatedTime = new UnindexedPropertyPath("item:DateTimeCreated");
        public static readonly UnindexedPropertyPath HasAttachments = new UnindexedPropertyPath("item:HasAttachments");
        public static readonly UnindexedPropertyPath Culture = new UnindexedPropertyPath("item:Culture");
        public static readonly UnindexedPropertyPath EffectiveRights = new UnindexedPropertyPath("item:EffectiveRights");
        public static readonly UnindexedPropertyPath LastModifierName = new UnindexedPropertyPath("item:LastModifiedName");
        public static readonly UnindexedPropertyPath LastModifiedTime = new UnindexedPropertyPath("item:LastModifiedTime");
        /// <summary>
        /// These PropertyTag fields reuse MapiPropertyTag members rather than constructing new
        /// values.
        /// </summary>
        public static readonly PropertyTag DisplayName = MapiPropertyTag.PR_DISPLAY_NAME;
        public static readonly PropertyTag EntryId = MapiPropertyTag.PR_ENTRYID;
        public static readonly PropertyTag SearchKey = MapiPropertyTag.PR_SEARCH_KEY;
        public static readonly PropertyTag BodyHtmlText = MapiPropertyTag.PR_HTML;
        public static readonly PropertyTag BodyPlainText = MapiPropertyTag.PR_BODY;
        public static readonly PropertyTag IsHidden = MapiPropertyTag.PR_ATTR_HIDDEN;
        public static readonly UnindexedPropertyPath IsAssociated = new UnindexedPropertyPath("item:IsAssociated");
        public static readonly UnindexedPropertyPath WebClientReadFormQueryString = new UnindexedPropertyPath("item:WebClientReadFormQueryString");
        public static readonly UnindexedPropertyPath WebClientEditFormQueryString = new UnindexedPropertyPath("item:WebClientEditFormQueryString");
        public static readonly UnindexedPropertyPath ConversationId = new UnindexedPropertyPath("item:ConversationId");
        public static readonly UnindexedPropertyPath UniqueBody = new UnindexedPropertyPath("item:UniqueBody");
        public static readonly UnindexedPropertyPath StoreEntryId = new UnindexedPropertyPath("item:StoreEntryId");
        public static readonly PropertyTag Comment = MapiPropertyTag.PR_COMMENT;
        public static readonly UnindexedPropertyPath ReminderDueBy = new UnindexedPropertyPath("item:ReminderDueBy");
        public static readonly UnindexedPropertyPath ReminderIsSet = new UnindexedPropertyPath("item:ReminderIsSet");
        public static readonly UnindexedPropertyPath ReminderMinutesBeforeStart = new UnindexedPropertyPath("item:ReminderMinutesBeforeStart");
        public static readonly UnindexedPropertyPath Flag = new UnindexedPropertyPath("item:Flag");
        public static readonly UnindexedPropertyPath InstanceKey = new UnindexedPropertyPath("item:InstanceKey");
        public static readonly UnindexedPropertyPath RetentionTag = new UnindexedPropertyPath("item:RetentionTag");
        public static readonly UnindexedPropertyPath ArchiveTag = new UnindexedPropertyPath("item:ArchiveTag");
        public static readonly UnindexedPropertyPath RetentionDate = new UnindexedPropertyPath("item:RetentionDate");
        public static readonly UnindexedPropertyPath Preview = new UnindexedPropertyPath("item:Preview");
        public static readonly UnindexedPropertyPath NextPredictedAction = new UnindexedPropertyPath("item:NextPredictedAction");
        public static readonly UnindexedPropertyPath GroupingAction = new UnindexedPropertyPath("item:GroupingAction");
        public static readonly UnindexedPropertyPath BlockStatus = new UnindexedPropertyPath("item:BlockStatus");
        public static readonly UnindexedPropertyPath HasBlockedImages = new UnindexedPropertyPath("item:HasBlockedImages");
        public static readonly UnindexedPropertyPath TextBody = new UnindexedPropertyPath("item:TextBody");
        public static readonly UnindexedPropertyPath IconIndex = new UnindexedPropertyPath("item:IconIndex");
        public static readonly UnindexedPropertyPath EntityExtractionResult = new UnindexedPropertyPath("item:EntityExtractionResult");


        /// <summary>
        /// The cached item list, filled only by the static constructor. Its order and contents
        /// carry into AppointmentPropertyPath's list, which begins with a copy of it.
        /// </summary>
        static IList<PropertyPath> un;
        /// <summary>
        /// Static field initializers run before this body, so no Add receives an unset field.
        /// MimeContent, BodyHtmlText, IsHidden, IsAssociated is added, but the reminder fields are
        /// declared without an Add here, so they are absent from this list. AppointmentPropertyPath
        /// appends MimeContent and the three reminder fields itself. The obsolete Id is also left
        /// out, so "item:ItemId" appears once, through ItemId.
        /// </summary>
        static ItemPropertyPath()
        {            
            un = new List<PropertyPath>();
            un.Add(ItemId);
            un.Add(ParentId);
            un.Add(ItemClass);
            un.Add(Subject);
            un.Add(Sensitivity);
            un.Add(Body);
            un.Add(Attachments);
            un.Add(Size);
            un.Add(Categories);
            un.Add(Importance);
            un.Add(CreatedTime);
            un.Add(HasAttachments);
            un.Add(Culture);
            un.Add(EffectiveRights);
            un.Add(DisplayName);
            un.Add(EntryId);
            un.Add(LastModifierName);
            un.Add(LastModifiedTime);
            un.Add(SearchKey);
            un.Add(BodyPlainText);
            un.Add(IsAssociated);
            un.Add(WebClientReadFormQueryString);
            un.Add(WebClientEditFormQueryString);
            un.Add(ConversationId);
            un.Add(UniqueBody);
            un.Add(StoreEntryId);
            un.Add(Comment);
            un.Add(Flag);
            un.Add(InstanceKey);
            un.Add(RetentionTag);
            un.Add(ArchiveTag);
            un.Add(RetentionDate);
            un.Add(Preview);
            un.Add(NextPredictedAction);
            un.Add(GroupingAction);
            un.Add(BlockStatus);
            un.Add(HasBlockedImages);
            un.Add(TextBody);
            un.Add(IconIndex);
        }

        /// <summary>
        /// Internal, so code outside the assembly can neither instantiate this class nor derive
        /// from it. AppointmentPropertyPath's internal constructor chains to this one.
        /// </summary>
        internal ItemPropertyPath()
        {
        }

        /// <summary>
        /// Returns the 39 item entries in the order the static constructor added them.
        /// </summary>
        public static IList<PropertyPath> AllPropertyPaths  
        {
            get 
            {
                // A new list is built on every call, so callers may modify the result without
                // affecting un or any later caller.
                IList<PropertyPath> result = new List<PropertyPath>();

                for (int i = 0; i < un.Count; i++)
                {
                    result.Add(un[i]);
                }
                
                return result;
            }
        }
    }
}
