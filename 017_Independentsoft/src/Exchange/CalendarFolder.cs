/*
 * Maps a calendar folder between Exchange Web Services XML and an object whose fields are mostly
 * inherited from Folder. The internal constructor hands the reader to Parse, which walks the
 * stream and fills fields until the closing Folder element. ToXml goes the other way and emits
 * only the writable subset: class, name, comment, the hidden flag, the stored extended properties
 * and the permission set. ToString falls back to the base class when no display name is set.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a folder in an Exchange store that is used to organize calendar objects ( Appointments and Meetings).
	/// </summary>
	public class CalendarFolder : Folder
	{
		/// <summary>
		/// Both limits stay 0 unless the response carries a non-empty value for them.
		/// </summary>
		internal int maximumAgeLimit;
		internal int retentionDaysLimit;

		/// <summary>
		/// Null unless parsed from a PermissionSet element or assigned through PermissionSet; ToXml
		/// emits it only when non-null.
		/// </summary>
		internal CalendarPermissionSet permissionSet;

		/// <summary>
        /// Initializes a new instance of the CalendarFolder class.
        /// </summary>
		public CalendarFolder()
		{
		}

		/// <summary>
		/// Initializes a new instance of the CalendarFolder class based on the specified display name.
		/// </summary>
		/// <param name="displayName">The display name of the folder.</param>
		public CalendarFolder(string displayName)
		{
			// Only the display name is set; the folder class stays unset, so ToXml omits
			// FolderClass.
			base.displayName = displayName;
		}

		/// <summary>
		/// Initializes a new instance of the CalendarFolder class based on the specified display name and folder class.
		/// </summary>
		/// <param name="displayName">The display name of the folder.</param>
		/// <param name="folderClass">The folder class of the folder.</param>
		public CalendarFolder(string displayName,string folderClass)
		{
			base.displayName = displayName;
			base.folderClass = folderClass;
		}

		/// <summary>
		/// Expects the reader positioned at or before the Folder element; on return the reader
		/// rests on that element's end tag, or on the element itself if it is empty.
		/// </summary>
		internal CalendarFolder(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Each pass tests the current node against the known child names in the ews:messages
		/// namespace. A matched child's constructor or ReadString consumes it, and then the loop
		/// advances one node. Unknown elements are skipped node by node.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{            
			while(true)
			{
				if(reader.IsStartElement() && reader.LocalName == "FolderId" && reader.NamespaceURI == "ews:messages")
				{
					folderId = new FolderId(reader,"FolderId");
				}
				else if(reader.IsStartElement() && reader.LocalName == "ParentFolderId" && reader.NamespaceURI == "ews:messages")
				{
					parentId = new FolderId(reader,"ParentFolderId");
				}
				else if(reader.IsStartElement() && reader.LocalName == "FolderClass" && reader.NamespaceURI == "ews:messages")
				{
					folderClass = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "DisplayName" && reader.NamespaceURI == "ews:messages")
				{
					displayName = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "ManagedFolderInformation" && reader.NamespaceURI == "ews:messages")
				{
					managedFolderInformation = new ManagedFolderInformation(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "EffectiveRights" && reader.NamespaceURI == "ews:messages")
				{
					effectiveRights = new EffectiveRights(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "PermissionSet" && reader.NamespaceURI == "ews:messages")
				{
                    permissionSet = new CalendarPermissionSet(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "TotalCount" && reader.NamespaceURI == "ews:messages")
				{
					// Empty or missing text leaves the count unchanged; non-numeric text makes
					// Convert.ToInt32 throw.
					string totalCount = reader.ReadString();
					if(totalCount != null && totalCount.Length > 0)
					{
						this.totalCount = Convert.ToInt32(totalCount);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "PolicyTag" && reader.NamespaceURI == "ews:messages")
				{
					retentionTag = new RetentionTag(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "ArchiveTag" && reader.NamespaceURI == "ews:messages")
				{
					archiveTag = new RetentionTag(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "RetentionDaysLimit" && reader.NamespaceURI == "ews:messages")
				{
					// For example, "30" sets retentionDaysLimit to 30, while an empty element
					// leaves it at 0. Int32.Parse throws on anything non-numeric.
					string rbl = reader.ReadString();
					if(rbl != null && rbl.Length > 0)
					{
						retentionDaysLimit = Int32.Parse(rbl);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName=="MaximumAgeLimit" && reader.NamespaceURI == "ews:messages")
				{
					string mailMaximumAgeLimit = reader.ReadString();
					if(mailMaximumAgeLimit != null && mailMaximumAgeLimit.Length > 0)
					{
						maximumAgeLimit = Int32.Parse(mailMaximumAgeLimit);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == "ews:messages")
				{
					ExtendedProperty property = new ExtendedProperty(reader);

					// Only tag-based properties are mapped onto fields, and both tag and type must
					// match. A property with the right tag but a different type is kept only in
					// the list.
					if(property.PropertyPath is PropertyTag)
					{
						PropertyTag propertyTag = (PropertyTag)property.PropertyPath;

						if(propertyTag.Tag == MapiPropertyTag.PR_CONTENT_UNREAD.Tag && propertyTag.Type == MapiPropertyTag.PR_CONTENT_UNREAD.Type)
						{
							// An empty value leaves unreadCount untouched rather than failing
							// inside Int32.Parse.
							if(property.Value != null && property.Value.Length > 0)
							{
								unreadCount = Int32.Parse(property.Value);
							}
						}
						else if(propertyTag.Tag == MapiPropertyTag.PR_COMMENT.Tag && propertyTag.Type == MapiPropertyTag.PR_COMMENT.Type)
						{
							comment = property.Value;
						}
						else if(propertyTag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && propertyTag.Type == MapiPropertyTag.PR_ENTRYID.Type)
						{
							entryId = property.Value;
						}
						else if(propertyTag.Tag == MapiPropertyTag.PR_CREATION_TIME.Tag && propertyTag.Type == MapiPropertyTag.PR_CREATION_TIME.Type)
						{
							creationTime = Util.ParseDateTime(property.Value);
						}
						else if(propertyTag.Tag == MapiPropertyTag.PR_LAST_MODIFICATION_TIME.Tag && propertyTag.Type == MapiPropertyTag.PR_LAST_MODIFICATION_TIME.Type)
						{
							lastModifiedTime = Util.ParseDateTime(property.Value);
						}
						else if(propertyTag.Tag == MapiPropertyTag.PR_MESSAGE_SIZE_EXTENDED.Tag && propertyTag.Type == MapiPropertyTag.PR_MESSAGE_SIZE_EXTENDED.Type)
						{
							if(property.Value != null && property.Value.Length>0)
							{
								// Parsed as Int64 because the extended size can exceed the Int32
								// range.
								size = Int64.Parse(property.Value);
							}
						}
						else if(propertyTag.Tag == MapiPropertyTag.PR_ATTR_HIDDEN.Tag && propertyTag.Type == MapiPropertyTag.PR_ATTR_HIDDEN.Type)
						{
							if(property.Value != null && property.Value.Length>0)
							{
								// Boolean.Parse accepts only "True" or "False", in any letter case
								// and with surrounding whitespace, and throws otherwise.
								isHidden = Boolean.Parse(property.Value);
							}
						}
						else if(propertyTag.Tag == MapiPropertyTag.PR_ATTR_READONLY.Tag && propertyTag.Type == MapiPropertyTag.PR_ATTR_READONLY.Type)
						{
							if(property.Value != null && property.Value.Length>0)
							{
								isReadOnly = Boolean.Parse(property.Value);
							}
						}
						else if(propertyTag.Tag == MapiPropertyTag.PR_ATTR_SYSTEM.Tag && propertyTag.Type == MapiPropertyTag.PR_ATTR_SYSTEM.Type)
						{
							if(property.Value != null && property.Value.Length>0)
							{
								isSystem = Boolean.Parse(property.Value);
							}
						}
						else if(propertyTag.Tag == MapiPropertyTag.PR_SUBFOLDERS.Tag && propertyTag.Type == MapiPropertyTag.PR_SUBFOLDERS.Type)
						{
							if(property.Value != null && property.Value.Length>0)
							{
								hasSubFolders = Boolean.Parse(property.Value);
							}
						}
						else if(propertyTag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && propertyTag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
						{
							searchKey = property.Value;
						}
					}

					// Every extended property is stored here, whether or not it matched a field
					// above, so ToXml writes it back out.
					extendedPropertyList.Add(property);
				}
				
				// The exit check runs after each element is handled. A self-closing Folder element
				// has no end tag, so IsEmptyElement is the only way out in that case.
				if(reader.LocalName == "Folder" && reader.NamespaceURI == "ews:messages")
				{
					if(reader.NodeType == XmlNodeType.EndElement) 
					{
						break;
					}
					if(reader.IsEmptyElement) 
					{
						break;
					}
				}

				// Without this advance the loop would test the same node forever.
				reader.Read(); 
			}
		}

		/// <summary>
		/// Builds the request body by concatenation. Text values go through Util.EscapeXml, while
		/// extended properties and the permission set rely on their own ToString output. Null
		/// fields are skipped, and the identifiers, counts and limits are never written.
		/// </summary>
		internal override string ToXml()
		{
			string xml = "<t:CalendarFolder>";

			if(folderClass!=null)
			{
				xml+="<t:FolderClass>"+Util.EscapeXml(folderClass)+"</t:FolderClass>";
			}
			if(displayName!=null)
			{
				xml+="<t:DisplayName>"+Util.EscapeXml(displayName)+"</t:DisplayName>";
			}
			if(comment!=null)
			{
				xml+="<t:Comment>"+Util.EscapeXml(comment)+"</t:Comment>";
			}
			// A false isHidden writes nothing, so this can only mark a folder hidden, never clear
			// the flag.
			if(isHidden)
			{
				ExtendedProperty property = new ExtendedProperty(MapiPropertyTag.PR_ATTR_HIDDEN,true);
				xml+=property.ToString();
			}
			for(int i=0;i<extendedPropertyList.Count;i++)
			{
				xml+=extendedPropertyList[i].ToString();
			}
			// The permission set is appended last, after all extended properties.
			if(permissionSet != null)
			{
				xml+=permissionSet.ToString();
			}

			xml+="</t:CalendarFolder>";
			return xml;
		}

		public override string ToString()
		{
			if(displayName != null)
			{
				return displayName;
			}
			// Only reached when displayName is null.
			return base.ToString();
		}

        /// <summary>
        /// Gets or sets the permission set configured on a shared folder.
        /// </summary>
        public CalendarPermissionSet PermissionSet
        {
            get
            {
                return permissionSet;
            }
            set
            {
                permissionSet = value;
            }
        }
    }
}
