/*
 * Reads a tasks folder from XML in the types namespace and writes it back as a t:Folder request
 * fragment. The internal reader constructor hands the reader to Parse, which walks the nodes one
 * at a time and fills the inherited Folder fields from matching elements until it reaches the
 * folder's end. Every extended property Parse meets is also kept in a list. ToXml rebuilds the XML
 * from the same fields and that list, so a folder read from the server can be sent back with its
 * extended properties. ToString returns the display name when there is one.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represent a folder that contains tasks.
	/// </summary>
	public class TasksFolder : Folder
	{
		/// <summary>
		/// Set only by Parse from a non-empty UserLookup element and stays 0 otherwise; nothing
		/// else in this class reads it.
		/// </summary>
		internal int userLookup;
		/// <summary>
		/// Set only by Parse from a non-empty ReplicaListLookup element and stays 0 otherwise.
		/// </summary>
		internal int replicaListLookup;

		/// <summary>
		/// Creates new TasksFolder.
		/// </summary>
		public TasksFolder()
		{

		}

		/// <summary>
		/// Creates new TasksFolder with the specified display name.
		/// </summary>
		/// <param name="displayName">The display name of the task folder.</param>
		public TasksFolder(string displayName)
		{
			// Only the display name is set, so folderClass stays null and ToXml writes no
			// FolderClass element.
			this.displayName = displayName;
		}

		/// <summary>
		/// Creates new TasksFolder with the specified display name and folder class.
		/// </summary>
		/// <param name="displayName">The display name of the task folder.</param>
		/// <param name="folderClass">The folder class of this task folder.</param>
		public TasksFolder(string displayName, string folderClass)
		{
			this.displayName = displayName;
			this.folderClass = folderClass;
		}

		/// <summary>
		/// Used to build a folder from a server response: the reader is expected to be at or before
		/// the folder's first child element.
		/// </summary>
		internal TasksFolder(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Each pass tests the current node against the known names and consumes it if it matches.
		/// It then checks for the folder's end and calls Read; elements with no matching name are
		/// passed over by that Read. ReadString leaves the reader on the element's end tag, so the
		/// following Read moves past it.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while(true) 
			{
				if(reader.IsStartElement() && reader.LocalName == "FolderId" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					folderId = new FolderId(reader, "FolderId");
				}
                else if(reader.IsStartElement() && reader.LocalName == "Folder" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					parentId = new FolderId(reader, "Folder");
				}
				else if(reader.IsStartElement() && reader.LocalName == "FolderClass" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					folderClass = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "DisplayName" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					displayName = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "ManagedFolderInformation" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					managedFolderInformation = new ManagedFolderInformation(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "EffectiveRights" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					effectiveRights = new EffectiveRights(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "PermissionSet" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					permissionSet = new PermissionSet(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "PolicyTag" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string tagString = reader.ReadString();

					// An empty PolicyTag leaves retentionTag unchanged; a RetentionTag element
					// writes the same field, so whichever of the two comes later wins.
					if(tagString != null && tagString.Length > 0)
					{
						retentionTag = new RetentionTag(tagString, false);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "ArchiveTag" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					archiveTag = new RetentionTag(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "RetentionTag" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					retentionTag = new RetentionTag(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "ReplicaListLookup" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string temp = reader.ReadString();

					if(temp != null && temp.Length > 0)
					{
						// Int32.Parse throws on text that is not a whole number, which stops the
						// whole parse.
						replicaListLookup = Int32.Parse(temp);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "UserLookup" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string temp = reader.ReadString();

					if(temp != null && temp.Length > 0)
					{
						userLookup = Int32.Parse(temp);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Matched or not, the property is added to extendedPropertyList below.
					ExtendedProperty extendedProperty = new ExtendedProperty(reader);

					if(extendedProperty.PropertyPath is PropertyTag)
					{
						PropertyTag tag = (PropertyTag)extendedProperty.PropertyPath;

						// A property matches only when both tag and type agree; one with the same
						// tag but another type falls through and is only stored in the list.
						if(tag.Tag == MapiPropertyTag.PR_CONTENT_UNREAD.Tag && tag.Type == MapiPropertyTag.PR_CONTENT_UNREAD.Type &&
							extendedProperty.Value!=null && extendedProperty.Value.Length > 0)
						{
							unreadCount = Int32.Parse(extendedProperty.Value);
						}
						else if(tag.Tag == MapiPropertyTag.PR_COMMENT.Tag && tag.Type == MapiPropertyTag.PR_COMMENT.Type)
						{
							comment = extendedProperty.Value;
						}
						else if(tag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && tag.Type == MapiPropertyTag.PR_ENTRYID.Type)
						{
							entryId = extendedProperty.Value;
						}
						else if(tag.Tag == MapiPropertyTag.PR_CREATION_TIME.Tag && tag.Type == MapiPropertyTag.PR_CREATION_TIME.Type)
						{
							// Unlike the numeric and boolean cases, the value goes to
							// Util.ParseDateTime without an empty check.
							creationTime = Util.ParseDateTime(extendedProperty.Value);
						}
						else if(tag.Tag == MapiPropertyTag.PR_LAST_MODIFICATION_TIME.Tag && tag.Type == MapiPropertyTag.PR_LAST_MODIFICATION_TIME.Type)
						{
							lastModifiedTime = Util.ParseDateTime(extendedProperty.Value);
						}
						else if(tag.Tag == MapiPropertyTag.PR_MESSAGE_SIZE_EXTENDED.Tag && tag.Type == MapiPropertyTag.PR_MESSAGE_SIZE_EXTENDED.Type)
						{
							if(extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								// Parsed as Int64 because the extended size may be larger than
								// Int32 allows.
								size =Int64.Parse(extendedProperty.Value);
							}
						}
						else if(tag.Tag == MapiPropertyTag.PR_ATTR_HIDDEN.Tag && tag.Type == MapiPropertyTag.PR_ATTR_HIDDEN.Type)
						{
							if(extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								// Boolean.Parse accepts "true" or "false" in any case and throws
								// on anything else.
								isHidden =Boolean.Parse(extendedProperty.Value);
							}
						}
						else if(tag.Tag == MapiPropertyTag.PR_ATTR_READONLY.Tag && tag.Type == MapiPropertyTag.PR_ATTR_READONLY.Type)
						{
							if(extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								isReadOnly =Boolean.Parse(extendedProperty.Value);
							}
						}
						else if(tag.Tag == MapiPropertyTag.PR_ATTR_SYSTEM.Tag && tag.Type == MapiPropertyTag.PR_ATTR_SYSTEM.Type)
						{
							if(extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								isSystem =Boolean.Parse(extendedProperty.Value);
							}
						}
						else if(tag.Tag == MapiPropertyTag.PR_SUBFOLDERS.Tag && tag.Type == MapiPropertyTag.PR_SUBFOLDERS.Type)
						{
							if(extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								hasSubFolders =Boolean.Parse(extendedProperty.Value);
							}
						}
						else if(tag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && tag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
						{
							searchKey = extendedProperty.Value;
						}
					}

					// Stored so that ToXml can write these properties back.
					extendedPropertyList.Add(extendedProperty);
				}
				
				// Stops at the end tag or at a self-closing Folder or TasksFolder element, which has no end tag;
				// without the empty check a self-closing element would read past the folder.
				if((reader.LocalName == "Folder" || reader.LocalName == "TasksFolder") && reader.NamespaceURI == Constants.TypesNamespace)
				{
					if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				// Moves to the next node; at the end of the folder the break above runs before
				// this line is reached.
				reader.Read();
			}
		}

		/// <summary>
		/// Builds the XML by string concatenation in a fixed order: FolderClass, DisplayName,
		/// comment, hidden flag, stored extended properties, then permissions. Null fields are left
		/// out, and text goes through Util.EscapeXml. For example, new TasksFolder("Work"), with
		/// nothing else set, gives
		/// &lt;t:Folder&gt;&lt;t:DisplayName&gt;Work&lt;/t:DisplayName&gt;&lt;/t:Folder&gt;.
		/// </summary>
		internal override string ToXml()
		{
			string value = "<t:Folder>";

			if(folderClass != null)
			{
				value += "<t:FolderClass>"+Util.EscapeXml(folderClass)+"</t:FolderClass>";
			}

        if(displayName!=null)
        {        
		      value += "<t:DisplayName>"+Util.EscapeXml(displayName) + "</t:DisplayName>";
        }

			if(comment != null)
			{
				// The comment is sent as a PR_COMMENT extended property rather than as an element
				// of its own.
				value += "<t:ExtendedProperty><t:ExtendedFieldURI PropertyTag=\"" + MapiPropertyTag.PR_COMMENT.Tag + "\" PropertyType=\"" + MapiPropertyTag.PR_COMMENT.Type + "\"/><t:Value>" + Util.EscapeXml(comment) + "</t:Value></t:ExtendedProperty>";
			}

			// A true hidden flag is written here; false only in place of a PR_ATTR_HIDDEN read
			// from the server.
			if(isHidden)
			{
				ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_ATTR_HIDDEN, true);

				value += extendedProperty.ToString();
			}

			// Properties read from the server are written back as well. A PR_ATTR_HIDDEN in the
			// list is replaced by the current IsHidden value, so it is never sent twice.
			for(int i=0; i<extendedPropertyList.Count; i++)
			{
				ExtendedProperty listProperty = extendedPropertyList[i];

				if(listProperty.PropertyPath is PropertyTag && ((PropertyTag)listProperty.PropertyPath).Tag == MapiPropertyTag.PR_ATTR_HIDDEN.Tag && ((PropertyTag)listProperty.PropertyPath).Type == MapiPropertyTag.PR_ATTR_HIDDEN.Type)
				{
					if(!isHidden)
					{
						value += new ExtendedProperty(MapiPropertyTag.PR_ATTR_HIDDEN, false).ToString();
					}

					// Skips the stored copy so that its old value is not written after the current
					// one.
					continue;
				}

				value += listProperty.ToString();
			}

			if(permissionSet != null)
			{
				// The permission set writes its own XML through ToString and is placed last, after
				// the extended properties.
				value += permissionSet.ToString();
			}

			value += "</t:Folder>";

			return value;
		}

		public override string ToString()
		{
			// Falls back to the base ToString when no display name has been set or parsed.
			if(displayName != null)
			{
				return displayName;
			}
			else
			{
				return base.ToString();
			}
		}
	}
}
