/*
 * Builds a calendar folder either from caller-supplied names or by reading it from an XML stream,
 * and writes it back as a "t:"-prefixed XML fragment. The reader constructor hands off to
 * ParseElement, which walks the nodes and fills fields that the Folder base class shares with this
 * class. Elements are matched by local name in the Namespace.XMLNS_T namespace, and selected MAPI
 * extended properties are also copied into dedicated fields. GetValueAsXml later serializes a
 * subset of that state: folder class, display name, comment, hidden flag, extended properties and
 * permission set.
 */
using System;
using System.Xml;
using System.Text;
using Independentsoft.Exchange;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a calendar folder.
	/// </summary>		
	public class CalendarFolder : Folder
	{
		/// <summary>
		/// Holds the calendar permissions exposed through PermissionSet; GetValueAsXml writes them
		/// last, and only when this is not null.
		/// </summary>
		internal CalendarPermissionSet permissionSet;

		/// <summary>
		/// Initializes a new instance of the CalendarFolder class.
		/// </summary>
		public CalendarFolder()
		{		
		}
		
		/// <summary>
		/// Initializes a new instance of the CalendarFolder class with the specified display name.
		/// </summary>
		/// <param name="displayName">Display name.</param>
		public CalendarFolder(String displayName)                   
		{
			// Sets the inherited display name, which ToString returns and GetValueAsXml writes.
			this.displayName = displayName;
		}

		/// <summary>
		/// Initializes a new instance of the CalendarFolder class with the specified display name and folder class.
		/// </summary>
		/// <param name="displayName">Display name.</param>
		/// <param name="folderClass">Folder class.</param>
		public CalendarFolder(String displayName, String folderClass)
		{
			this.displayName = displayName;
			this.folderClass = folderClass;
		}

		/// <summary>
		/// Expects the reader to be on the CalendarFolder element; parsing consumes nodes up to
		/// that element's end tag.
		/// </summary>
		internal CalendarFolder(XmlTextReader reader)                  
		{
			ParseElement(reader);
		}

		/// <summary>
		/// Each pass tests the current node against the branches, then checks for the end of
		/// CalendarFolder, then advances one node.
		/// </summary>
		private void ParseElement(XmlTextReader reader)                   
		{
			while(true)
			{
				// Each branch also requires Namespace.XMLNS_T, so same-named elements in another
				// namespace fall through and are skipped.
				if(reader.IsStartElement() && reader.LocalName == "FolderId" && reader.NamespaceURI == Namespace.XMLNS_T)
				{
					folderId = new FolderId(reader, "FolderId");
				}
				else if(reader.IsStartElement() && reader.LocalName == "ParentFolderId" && reader.NamespaceURI == Namespace.XMLNS_T)
                {
					parentFolderId = new FolderId(reader, "ParentFolderId");
				}
				else if(reader.IsStartElement() && reader.LocalName == "FolderClass" && reader.NamespaceURI == Namespace.XMLNS_T)
				{
					folderClass = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "DisplayName" && reader.NamespaceURI == Namespace.XMLNS_T)
				{
					displayName = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "ManagedFolderInformation" && reader.NamespaceURI == Namespace.XMLNS_T)
				{
					managedFolderInformation = new ManagedFolderInformation(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "EffectiveRights" && reader.NamespaceURI == Namespace.XMLNS_T)
				{
					effectiveRights = new EffectiveRights(reader);
				}	
				else if(reader.IsStartElement() && reader.LocalName == "PermissionSet" && reader.NamespaceURI == Namespace.XMLNS_T)
				{
					permissionSet = new CalendarPermissionSet(reader);				
				}
				else if(reader.IsStartElement() && reader.LocalName == "UnreadCount" && reader.NamespaceURI == Namespace.XMLNS_T)
				{	
					String value = reader.ReadString();

					// An empty UnreadCount element leaves unreadCountValue at its earlier value
					// instead of being parsed.
					if(value != null && value.Length > 0)
					{		
						unreadCountValue = ValueParser.Parse(value);
					}
				}				
				else if(reader.IsStartElement() && reader.LocalName == "RetentionTag" && reader.NamespaceURI == Namespace.XMLNS_T)
				{	
					retentionTag = new RetentionTag(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "ArchiveTag" && reader.NamespaceURI == Namespace.XMLNS_T)
				{	
					archiveTag = new RetentionTag(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "PolicyTag" && reader.NamespaceURI == Namespace.XMLNS_T)
				{	
					String value = reader.ReadString();

					if(value != null && value.Length > 0)
					{		
						int parsedPolicyTag;

						// Uses TryParse, so non-numeric text such as "abc" leaves policyTag
						// unchanged instead of throwing.
						if(int.TryParse(value, out parsedPolicyTag))
						{
							policyTag = parsedPolicyTag;
						}
					}
				}				
				else if(reader.IsStartElement() && reader.LocalName == "ArchiveTag" && reader.NamespaceURI == Namespace.XMLNS_T)
				{	
					String value = reader.ReadString();

					if(value != null && value.Length > 0)
					{		
						archiveTagValue = int.Parse(value);
					}
				}				
				else if(reader.IsStartElement() && reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == Namespace.XMLNS_T)
				{
					ExtendedProperty extendedProperty = new ExtendedProperty(reader);

					// Only extended properties addressed by a PropertyTag are mapped to fields;
					// each mapping needs both the tag and the type to match.
					if(extendedProperty.PropertyPath is PropertyTag)
					{
						PropertyTag tag = (PropertyTag)extendedProperty.PropertyPath;

						if(tag.Tag == MapiPropertyTag.PR_CONTENT_UNREAD.Tag && tag.Type == MapiPropertyTag.PR_CONTENT_UNREAD.Type)
						{
							if(extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								// int.Parse throws on non-numeric text, unlike the PolicyTag
								// branch above.
								unreadCount = int.Parse(extendedProperty.Value);
							}
						}
						else if(tag.Tag == MapiPropertyTag.PR_COMMENT.Tag && tag.Type == MapiPropertyTag.PR_COMMENT.Type)
						{
							this.comment = extendedProperty.Value;
						}
						else if(tag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && tag.Type == MapiPropertyTag.PR_ENTRYID.Type)
						{
							entryId = extendedProperty.Value;
						}
						else if(tag.Tag == MapiPropertyTag.PR_CREATION_TIME.Tag && tag.Type == MapiPropertyTag.PR_CREATION_TIME.Type)
						{
							// Both time properties are converted by Util.ParseDateTime from the
							// property's string value.
							creationTime = Util.ParseDateTime(extendedProperty.Value);
						}
						else if(tag.Tag == MapiPropertyTag.PR_LAST_MODIFICATION_TIME.Tag && tag.Type == MapiPropertyTag.PR_LAST_MODIFICATION_TIME.Type)
						{
							lastModificationTime = Util.ParseDateTime(extendedProperty.Value);
						}
						else if(tag.Tag == MapiPropertyTag.PR_MESSAGE_SIZE_EXTENDED.Tag && tag.Type == MapiPropertyTag.PR_MESSAGE_SIZE_EXTENDED.Type)
						{	
							if(extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{		
								messageSize = long.Parse(extendedProperty.Value);
							}
						}				
						else if(tag.Tag == MapiPropertyTag.PR_ATTR_HIDDEN.Tag && tag.Type == MapiPropertyTag.PR_ATTR_HIDDEN.Type)
						{
							if(extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								// bool.Parse accepts "true" or "false" in any letter case; other
								// non-empty text throws a FormatException.
								hidden = bool.Parse(extendedProperty.Value);
							}
						}
						else if(tag.Tag == MapiPropertyTag.PR_ATTR_READONLY.Tag && tag.Type == MapiPropertyTag.PR_ATTR_READONLY.Type)
						{
							if(extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								isReadOnly = bool.Parse(extendedProperty.Value);
							}
						}
						else if(tag.Tag == MapiPropertyTag.PR_ATTR_SYSTEM.Tag && tag.Type == MapiPropertyTag.PR_ATTR_SYSTEM.Type)
						{
							if(extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								isSystem = bool.Parse(extendedProperty.Value);
							}
						}					
						else if(tag.Tag == MapiPropertyTag.PR_SUBFOLDERS.Tag && tag.Type == MapiPropertyTag.PR_SUBFOLDERS.Type)
						{
							if(extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								hasSubfolders = bool.Parse(extendedProperty.Value);
							}
						}				
						else if(tag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && tag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
						{
							searchKey = extendedProperty.Value;
						}
					}

					// Every extended property is kept in the list, whether or not it was mapped
					// above, so GetValueAsXml writes it back out.
					extendedProperties.Add(extendedProperty);
				}

				// Because this check runs after the branches, a self-closing <t:CalendarFolder/>
				// ends the loop on the first pass, before any Read.
				if(reader.LocalName == "CalendarFolder" && reader.NamespaceURI == Namespace.XMLNS_T)
				{
					if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
						break;
				}
				
				// Advances exactly one node, so any branch that leaves the reader on a child's end
				// tag is stepped past here.
				reader.Read();
			}
		}
		
		/// <summary>
		/// Produces an XML fragment in which fields that are null are omitted, and string values
		/// are passed through Util.EncodeString before being embedded.
		/// </summary>
		internal override String GetValueAsXml()
		{
			StringBuilder stringBuilder = new StringBuilder("<t:CalendarFolder>");
			
			if(folderClass != null)
			{
				stringBuilder.Append("<t:FolderClass>" + Util.EncodeString(folderClass) + "</t:FolderClass>");
			}

			if(displayName != null)
			{
				stringBuilder.Append("<t:DisplayName>" + Util.EncodeString(displayName) + "</t:DisplayName>");
			}

			if(comment != null)
			{
				stringBuilder.Append("<t:Comment>" + Util.EncodeString(comment) + "</t:Comment>");
			}

			// A hidden value of false writes nothing, so only true is sent, as a PR_ATTR_HIDDEN
			// extended property.
			if(hidden == true)
			{
				ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_ATTR_HIDDEN, true);
				stringBuilder.Append(extendedProperty.ToString());
			}
						
			// Extended properties are written in list order, after the fixed elements and before
			// the permission set.
			for(int i = 0; i < extendedProperties.Count; i++)
			{	
				stringBuilder.Append(extendedProperties[i].ToString());
			}

			if(permissionSet != null)
			{
				stringBuilder.Append(permissionSet.ToString());
			}

			stringBuilder.Append("</t:CalendarFolder>");

			return stringBuilder.ToString();
		}		
	
		/// <summary>
		/// Returns a String that represents the current CalendarFolder.
		/// </summary>
		/// <returns>A String that represents the current CalendarFolder.</returns>
		public override String ToString()
		{
			// For example, a folder parsed from <t:DisplayName>Team</t:DisplayName> returns
			// "Team"; with no display name, it falls back to the base implementation.
			if(displayName != null)
			{
				return displayName;
			}

			return base.ToString();
		}	

		/// <summary>
		/// Calendar permission set. Read-write.
		/// </summary>
		public CalendarPermissionSet PermissionSet
		{
			get{return permissionSet; }
			
			// Assigning null removes the permission set from the XML produced by GetValueAsXml.
			set{ permissionSet = value; }
		}
	}
}
