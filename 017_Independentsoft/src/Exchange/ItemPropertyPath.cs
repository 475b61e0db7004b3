/*
 * Defines shared, read-only property path constants for items, mixing "item:" string paths with
 * MAPI property tags so callers can name the item fields to request or filter on. A static
 * constructor gathers most of these constants, in a fixed order, into one private list.
 * AllPropertyPaths hands out a fresh copy of that list on each read. All static field initializers
 * run before the static constructor body, so every constant is already built when it is added to
 * the list.
 */
using System.Collections.Generic;
using System;
namespace Independentsoft.Exchange
{
    public class ItemPropertyPath
    {
        /// <summary>
        /// Id and ItemId are separate objects built from the same path string, and only ItemId goes
        /// into the list that AllPropertyPaths returns.
        /// </summary>
        [Obsolete("Use ItemId")]
        public static readonly UnindexedPropertyPath Id = new UnindexedPropertyPath("item:ItemId");

        public static readonly UnindexedPropertyPath ItemId = new UnindexedPropertyPath("item:ItemId");
        public static readonly UnindexedPropertyPath ParentId = new UnindexedPropertyPath("item:ParentFolderId");
        public static readonly UnindexedPropertyPath ItemClass = new UnindexedPropertyPath("item:ItemClass");
        public static readonly UnindexedPropertyPath Subject = new UnindexedPropertyPath("item:Subject");
        /// <summary>
        /// MimeContent is not added by the static constructor, so it never appears in
        /// AllPropertyPaths and must be requested through this field directly.
        /// </summary>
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
        /// <summary>
        /// The member is LastModifierName but the path string it carries is item:LastModifiedName,
        /// so search by the string when matching server fields.
        /// </summary>
        public static readonly UnindexedPropertyPath LastModifierName = new UnindexedPropertyPath("item:LastModifiedName");
        public static readonly UnindexedPropertyPath LastModifiedTime = new UnindexedPropertyPath("item:LastModifiedTime");
        /// <summary>
        /// These are MAPI property tags rather than string paths. Both kinds fit the PropertyPath
        /// type, which lets them sit together in the one list.
        /// </summary>
        public static readonly PropertyTag DisplayName = MapiPropertyTag.PR_DISPLAY_NAME;
        public static readonly PropertyTag EntryId = MapiPropertyTag.PR_ENTRYID;
        public static readonly PropertyTag SearchKey = MapiPropertyTag.PR_SEARCH_KEY;

        /// <summary>
        /// BodyHtmlText and IsHidden are left out of the shared list, while BodyPlainText is put
        /// in.
        /// </summary>
        public static readonly PropertyTag BodyHtmlText = MapiPropertyTag.PR_HTML;
        public static readonly PropertyTag BodyPlainText = MapiPropertyTag.PR_BODY;
        public static readonly PropertyTag IsHidden = MapiPropertyTag.PR_ATTR_HIDDEN;
       
        
        public static readonly UnindexedPropertyPath IsAssociated = new UnindexedPropertyPath("item:IsAssociated");
        public static readonly UnindexedPropertyPath WebClientReadFormQueryString = new UnindexedPropertyPath("item:WebClientReadFormQueryString");
        public static readonly UnindexedPropertyPath WebClientEditFormQueryString = new UnindexedPropertyPath("item:WebClientEditFormQueryString");
        public static readonly UnindexedPropertyPath ConversationId = new UnindexedPropertyPath("item:ConversationId");
        public static readonly UnindexedPropertyPath UniqueBody = new UnindexedPropertyPath("item:UniqueBody");
        public static readonly UnindexedPropertyPath StoreEntryId = new UnindexedPropertyPath("item:StoreEntryId");

        /// <summary>
        /// Comment goes into the shared list, but the three reminder paths declared after it do
        /// not.
        /// </summary>
        public static readonly PropertyTag Comment = MapiPropertyTag.PR_COMMENT;
        public static readonly UnindexedPropertyPath ReminderDueBy = new UnindexedPropertyPath("item:ReminderDueBy");
        public static readonly UnindexedPropertyPath ReminderIsSet = new UnindexedPropertyPath("item:ReminderIsSet");
        public static readonly UnindexedPropertyPath ReminderMinutesBeforeStart = new UnindexedPropertyPath("item:ReminderMinutesBeforeStart");
        public static readonly UnindexedPropertyPath Flag = new UnindexedPropertyPath("item:Flag");
        public static readonly UnindexedPropertyPath InstanceKey = new UnindexedPropertyPath("item:InstanceKey");

        /// <summary>
        /// The member is RetentionTag but the path string is item:PolicyTag.
        /// </summary>
        public static readonly UnindexedPropertyPath RetentionTag = new UnindexedPropertyPath("item:PolicyTag");
        public static readonly UnindexedPropertyPath ArchiveTag = new UnindexedPropertyPath("item:ArchiveTag");
        public static readonly UnindexedPropertyPath RetentionDate = new UnindexedPropertyPath("item:RetentionDate");
        public static readonly UnindexedPropertyPath Preview = new UnindexedPropertyPath("item:Preview");
        public static readonly UnindexedPropertyPath NextPredictedAction = new UnindexedPropertyPath("item:NextPredictedAction");
        public static readonly UnindexedPropertyPath GroupingAction = new UnindexedPropertyPath("item:GroupingAction");
        public static readonly UnindexedPropertyPath BlockStatus = new UnindexedPropertyPath("item:BlockStatus");
        public static readonly UnindexedPropertyPath HasBlockedImages = new UnindexedPropertyPath("item:HasBlockedImages");
        public static readonly UnindexedPropertyPath TextBody = new UnindexedPropertyPath("item:TextBody");
        public static readonly UnindexedPropertyPath IconIndex = new UnindexedPropertyPath("item:IconIndex");
        /// <summary>
        /// EntityExtractionResult is not added by the static constructor, so AllPropertyPaths never
        /// includes it.
        /// </summary>
        public static readonly UnindexedPropertyPath EntityExtractionResult = new UnindexedPropertyPath("item:EntityExtractionResult");

        /// <summary>
        /// Holds the paths in the order the static constructor adds them. It is private, so outside
        /// code reaches it only through the copying getter. Its own initializer runs before the
        /// static constructor body, so the Add calls there never meet a null list.
        /// </summary>
        private static IList<PropertyPath> idPropertyPaths = new List<PropertyPath>();
        /// <summary>
        /// Internal, so code outside this assembly cannot create instances; every member is static
        /// and read through the type itself.
        /// </summary>
        internal ItemPropertyPath()
        {
        }

        /// <summary>
        /// Returns a new List on each read, copied element by element from the shared list in the
        /// same order. A caller that adds or removes entries changes only its copy, so later reads
        /// still see all 39 entries. The elements are the same shared path objects, not copies of
        /// them.
        /// </summary>
        public static IList<PropertyPath> AllPropertyPaths
        {
            get { 

                IList<PropertyPath> all = new List<PropertyPath>();
                for (int i = 0; i < idPropertyPaths.Count; i++)
                {
                    all.Add(idPropertyPaths[i]);
                }

                return all; 
            }
        }

        /// <summary>
        /// Runs once, before the type is first used, and the order of the Add calls is the order
        /// AllPropertyPaths returns. Removing an Add drops that path for every caller that asks for
        /// all paths. Adding one twice would make it appear twice, since List does not reject
        /// duplicates.
        /// </summary>
        static ItemPropertyPath()
        {
            idPropertyPaths.Add(ItemId);
            idPropertyPaths.Add(ParentId);
            idPropertyPaths.Add(ItemClass);
            idPropertyPaths.Add(Subject);
            idPropertyPaths.Add(Sensitivity);

            idPropertyPaths.Add(Body);
            idPropertyPaths.Add(Attachments);
            idPropertyPaths.Add(Size);
            idPropertyPaths.Add(Categories);

            idPropertyPaths.Add(Importance);
            idPropertyPaths.Add(CreatedTime);
            idPropertyPaths.Add(HasAttachments);
            idPropertyPaths.Add(Culture);

            idPropertyPaths.Add(EffectiveRights);
            // DisplayName and EntryId here, like SearchKey, BodyPlainText and Comment below, are
            // MAPI tags placed among the string paths.
            idPropertyPaths.Add(DisplayName);
            idPropertyPaths.Add(EntryId);
            idPropertyPaths.Add(LastModifierName);

            idPropertyPaths.Add(LastModifiedTime);
            idPropertyPaths.Add(SearchKey);
            idPropertyPaths.Add(BodyPlainText);            
            idPropertyPaths.Add(IsAssociated);

            idPropertyPaths.Add(WebClientReadFormQueryString);
            idPropertyPaths.Add(WebClientEditFormQueryString);
            idPropertyPaths.Add(ConversationId);
            idPropertyPaths.Add(UniqueBody);

            idPropertyPaths.Add(StoreEntryId);
            idPropertyPaths.Add(Comment);
            idPropertyPaths.Add(Flag);
            idPropertyPaths.Add(InstanceKey);
      
            idPropertyPaths.Add(RetentionTag);
            idPropertyPaths.Add(ArchiveTag);
            idPropertyPaths.Add(RetentionDate);
            idPropertyPaths.Add(Preview);
                                
            idPropertyPaths.Add(NextPredictedAction);
            idPropertyPaths.Add(GroupingAction);
            idPropertyPaths.Add(BlockStatus);
            idPropertyPaths.Add(HasBlockedImages);

            idPropertyPaths.Add(TextBody);
            idPropertyPaths.Add(IconIndex);
        }
    }
}
