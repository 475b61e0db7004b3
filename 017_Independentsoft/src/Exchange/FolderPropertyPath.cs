/*
 * Holds the fixed set of folder property paths a request can name, either as "folder:" paths or as
 * MAPI property tags, and collects them into one shared list. The field initializers create each
 * constant first, then the static constructor adds them to the list. AllPropertyPaths hands out a
 * fresh copy of that list on every call.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	public class FolderPropertyPath
	{
		/// <summary>
		/// Id and FolderId are separate objects for the same path, and only FolderId goes into the
		/// shared list, so the list holds no duplicate.
		/// </summary>
		[Obsolete("Use FolderId")]
		public static readonly UnindexedPropertyPath Id = new UnindexedPropertyPath(@"folder:FolderId");
		public static readonly UnindexedPropertyPath FolderId = new UnindexedPropertyPath(@"folder:FolderId");
		public static readonly UnindexedPropertyPath ParentId = new UnindexedPropertyPath(@"folder:ParentFolderId");
		public static readonly UnindexedPropertyPath FolderClass = new UnindexedPropertyPath(@"folder:FolderClass");
		public static readonly UnindexedPropertyPath DisplayName = new UnindexedPropertyPath(@"folder:DisplayName");
		public static readonly UnindexedPropertyPath ManagedFolderInformation = new UnindexedPropertyPath(@"folder:ManagedFolderInformation");
		public static readonly UnindexedPropertyPath EffectiveRights = new UnindexedPropertyPath(@"folder:EffectiveRights");
		public static readonly UnindexedPropertyPath PermissionSet = new UnindexedPropertyPath(@"folder:PermissionSet");
		public static readonly UnindexedPropertyPath DistinguishedFolderId = new UnindexedPropertyPath(@"folder:DistinguishedFolderId");
		/// <summary>
		/// Exposed as RetentionTag, but the path it names is folder:PolicyTag.
		/// </summary>
		public static readonly UnindexedPropertyPath RetentionTag = new UnindexedPropertyPath(@"folder:PolicyTag");
		public static readonly UnindexedPropertyPath ArchiveTag = new UnindexedPropertyPath(@"folder:ArchiveTag");
		public static readonly UnindexedPropertyPath TotalCount = new UnindexedPropertyPath(@"folder:TotalCount");
		public static readonly UnindexedPropertyPath ChildFolderCount = new UnindexedPropertyPath(@"folder:ChildFolderCount");
		/// <summary>
		/// From here on the entries are PropertyTag values from MapiPropertyTag; the list below
		/// shows both kinds are PropertyPath instances.
		/// </summary>
		public static readonly PropertyTag UnreadCount = MapiPropertyTag.PR_CONTENT_UNREAD;
		public static readonly PropertyTag Comment = MapiPropertyTag.PR_COMMENT;
		public static readonly PropertyTag EntryId = MapiPropertyTag.PR_ENTRYID;
		public static readonly PropertyTag CreationTime = MapiPropertyTag.PR_CREATION_TIME;
		public static readonly PropertyTag LastModifiedTime = MapiPropertyTag.PR_LAST_MODIFICATION_TIME;
		public static readonly PropertyTag Size = MapiPropertyTag.PR_MESSAGE_SIZE_EXTENDED;
		public static readonly PropertyTag IsHidden = MapiPropertyTag.PR_ATTR_HIDDEN;
		public static readonly PropertyTag IsReadOnly = MapiPropertyTag.PR_ATTR_READONLY;
		public static readonly PropertyTag IsSystem = MapiPropertyTag.PR_ATTR_SYSTEM;
		public static readonly PropertyTag HasSubFolders = MapiPropertyTag.PR_SUBFOLDERS;
		public static readonly PropertyTag SearchKey = MapiPropertyTag.PR_SEARCH_KEY;

		private static IList<PropertyPath> propertyPaths;

		static FolderPropertyPath()
		{
			// Field initializers run before this body, so every field added here is already set.
			// The list ends with 23 entries in declaration order, with the obsolete Id left out.
			propertyPaths = new List<PropertyPath>();

			propertyPaths.Add(FolderId);
			propertyPaths.Add(ParentId);
			propertyPaths.Add(FolderClass);
			propertyPaths.Add(DisplayName);
			propertyPaths.Add(ManagedFolderInformation);
			propertyPaths.Add(EffectiveRights);
			propertyPaths.Add(PermissionSet);
			propertyPaths.Add(DistinguishedFolderId);
			propertyPaths.Add(RetentionTag);
			propertyPaths.Add(ArchiveTag);
			propertyPaths.Add(TotalCount);
			propertyPaths.Add(ChildFolderCount);
			propertyPaths.Add(UnreadCount);
			propertyPaths.Add(Comment);
			propertyPaths.Add(EntryId);
			propertyPaths.Add(CreationTime);
			propertyPaths.Add(LastModifiedTime);
			propertyPaths.Add(Size);
			propertyPaths.Add(IsHidden);
			propertyPaths.Add(IsReadOnly);
			propertyPaths.Add(IsSystem);
			propertyPaths.Add(HasSubFolders);
			propertyPaths.Add(SearchKey);
		}

		/// <summary>
		/// Private, so the class serves only through its static members.
		/// </summary>
		private FolderPropertyPath()
		{
		}

		public static IList<PropertyPath> AllPropertyPaths
		{
			get
			{
				// A new list is built on each call, so a caller that adds or removes entries
				// changes only its own copy.
				IList<PropertyPath> returnList = new List<PropertyPath>();

				for (int i = 0; i < propertyPaths.Count; i++)
				{
					returnList.Add(propertyPaths[i]);
				}

				return returnList;
			}
		}
	}
}
