/*
 * Defines a fixed catalogue of folder property identifiers for Exchange requests. The unindexed
 * ones are built from "folder:" path strings, and the rest are taken from MapiPropertyTag. The
 * static constructor creates every field once and registers all of them except the deprecated Id
 * in a shared master list. AllPropertyPaths hands callers a copy of that list, which can be passed
 * to a FolderShape to ask for every folder property.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	public class FolderPropertyPath
	{
		/// <summary>
		/// Carries the same "folder:FolderId" path as FolderId and is not registered in
		/// AllPropertyPaths, so that path appears there only once.
		/// </summary>
		[Obsolete("Use FolderId")]
		public static readonly UnindexedPropertyPath Id;
		public static readonly UnindexedPropertyPath FolderId;
		public static readonly UnindexedPropertyPath ParentId;
		public static readonly UnindexedPropertyPath FolderClass; 
		public static readonly UnindexedPropertyPath DisplayName;
		public static readonly UnindexedPropertyPath ManagedFolderInformation;  
		public static readonly UnindexedPropertyPath EffectiveRights; 
		public static readonly UnindexedPropertyPath PermissionSet;
		public static readonly UnindexedPropertyPath DistinguishedFolderId;      
		public static readonly UnindexedPropertyPath RetentionTag;
		public static readonly UnindexedPropertyPath ArchiveTag;
		public static readonly UnindexedPropertyPath TotalCount;
		public static readonly UnindexedPropertyPath ChildFolderCount;

		/// <summary>
		/// These extended MAPI tags are added to the PropertyPath list alongside the unindexed
		/// paths, so they must be usable as PropertyPath values.
		/// </summary>
		public static readonly PropertyTag UnreadCount;
		public static readonly PropertyTag Comment;
		public static readonly PropertyTag EntryId;
		public static readonly PropertyTag CreationTime;
		public static readonly PropertyTag LastModifiedTime;
		public static readonly PropertyTag Size;
		public static readonly PropertyTag IsHidden;
		public static readonly PropertyTag IsReadOnly;
		public static readonly PropertyTag IsSystem;
		public static readonly PropertyTag HasSubFolders;
		public static readonly PropertyTag SearchKey;

		/// <summary>
		/// Runs once, before the type is first used. The allpropertypaths initializer further down
		/// has already run by then, because static field initializers execute before the static
		/// constructor body, so the Add calls below find an existing list.
		/// </summary>
		static FolderPropertyPath()
		{
			Id = new UnindexedPropertyPath("folder:FolderId");
			FolderId = new UnindexedPropertyPath("folder:FolderId");
			ParentId = new UnindexedPropertyPath("folder:ParentFolderId");

			EntryId = MapiPropertyTag.PR_ENTRYID;
			CreationTime = MapiPropertyTag.PR_CREATION_TIME;
			LastModifiedTime = MapiPropertyTag.PR_LAST_MODIFICATION_TIME;
			UnreadCount = MapiPropertyTag.PR_CONTENT_UNREAD;
			Size = MapiPropertyTag.PR_MESSAGE_SIZE_EXTENDED;
			Comment = MapiPropertyTag.PR_COMMENT;
			IsHidden = MapiPropertyTag.PR_ATTR_HIDDEN;
			IsReadOnly = MapiPropertyTag.PR_ATTR_READONLY;
			IsSystem = MapiPropertyTag.PR_ATTR_SYSTEM;
			HasSubFolders = MapiPropertyTag.PR_SUBFOLDERS;
			SearchKey = MapiPropertyTag.PR_SEARCH_KEY;

			FolderClass = new UnindexedPropertyPath("folder:FolderClass");
			DisplayName = new UnindexedPropertyPath("folder:DisplayName");
			ManagedFolderInformation = new UnindexedPropertyPath("folder:ManagedFolderInformation");
			EffectiveRights = new UnindexedPropertyPath("folder:EffectiveRights"); 
			PermissionSet = new UnindexedPropertyPath("folder:PermissionSet");  
			DistinguishedFolderId = new UnindexedPropertyPath("folder:DistinguishedFolderId"); 
			// RetentionTag maps to the "folder:PolicyTag" path, not to a path of its own name.
			RetentionTag = new UnindexedPropertyPath("folder:PolicyTag");  
			ArchiveTag = new UnindexedPropertyPath("folder:ArchiveTag"); 
			TotalCount = new UnindexedPropertyPath("folder:TotalCount");
			ChildFolderCount = new UnindexedPropertyPath("folder:ChildFolderCount");

			// Registration order here is the order AllPropertyPaths returns: 12 unindexed paths,
			// then 11 MAPI tags, 23 entries in total.
			allpropertypaths.Add(FolderId);
			allpropertypaths.Add(ParentId);
			
			allpropertypaths.Add(FolderClass);
			allpropertypaths.Add(DisplayName);

			allpropertypaths.Add(ManagedFolderInformation);
			allpropertypaths.Add(EffectiveRights);

			allpropertypaths.Add(PermissionSet);
			allpropertypaths.Add(DistinguishedFolderId); 
			allpropertypaths.Add(RetentionTag);
			allpropertypaths.Add(ArchiveTag);
			allpropertypaths.Add(TotalCount);
			allpropertypaths.Add(ChildFolderCount);

			allpropertypaths.Add(UnreadCount);
			allpropertypaths.Add(Comment);

			allpropertypaths.Add(EntryId);
			allpropertypaths.Add(CreationTime);

			allpropertypaths.Add(LastModifiedTime);
			allpropertypaths.Add(Size);

			allpropertypaths.Add(IsHidden);
			allpropertypaths.Add(IsReadOnly);
			allpropertypaths.Add(IsSystem);
			allpropertypaths.Add(HasSubFolders);
			allpropertypaths.Add(SearchKey);
		}

		/// <summary>
		/// Master list, filled only by the static constructor and never handed out directly.
		/// </summary>
		static IList<PropertyPath> allpropertypaths = new List<PropertyPath>();

		/// <summary>
		/// Private, so the type serves only as a holder of static members and cannot be
		/// instantiated.
		/// </summary>
		private FolderPropertyPath()
		{
			
		}

		public static IList<PropertyPath> AllPropertyPaths
		{
			get{ 
				
				// Builds a new list on every call, so a caller that adds or removes entries
				// changes only its own copy, and the master list keeps its 23 entries.
				IList<PropertyPath>  propertyPaths = new List<PropertyPath>();

				for (int i = 0; i < allpropertypaths.Count;i++)
				{
					propertyPaths.Add(allpropertypaths[i]);
				}

				return propertyPaths;
			}
		}		
	}
}
