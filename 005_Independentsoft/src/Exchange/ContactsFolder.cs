using System;
using System.Xml;
using System.Xml.Schema;

namespace Independentsoft.Exchange
{	
	/// <summary>
	/// A contacts folder: it reads its fields from a ContactsFolder XML element and writes them
	/// back as markup prefixed with "t:". The fields it sets are not declared here, so they come
	/// from Folder.
	/// </summary>
	public class ContactsFolder : Folder
	{
		/// <summary>
		/// Leaves every inherited field at its default. A folder built this way makes ToXml write
		/// only the wrapper tags, plus any extended properties or permission set added later.
		/// </summary>
		public ContactsFolder()
		{
		}

		public ContactsFolder(string displayName)
		{
			this.displayName = displayName;
		}

		/// <summary>
		/// Sets both the display name and the folder class, which ToXml writes as the FolderClass
		/// and DisplayName elements.
		/// </summary>
		public ContactsFolder(string displayName,string folderClass)
		{
			this.displayName = displayName;
			this.folderClass = folderClass;
		}

		/// <summary>
		/// The reader is expected to sit on or inside a ContactsFolder element in the types
		/// namespace. Parse consumes nodes until it reaches that element's end.
		/// </summary>
		internal ContactsFolder(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Each pass tests the current node against the known child elements, then tests for the
		/// end of ContactsFolder, and otherwise moves forward by one node. Nested elements such as
		/// FolderId or PermissionSet are handed to their own constructors, which read from the same
		/// reader. Whatever node they leave it on is then checked by the end test before the next
		/// Read.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
            while(true)
            {
                // Both the local name and the namespace must match. An element with the same name
                // in another namespace falls through every branch and is skipped.
                if(reader.IsStartElement() && reader.LocalName == "FolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    folderId = new FolderId(reader,"FolderId");
                }					
                else if(reader.IsStartElement() && reader.LocalName == "ParentFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    parentFolderId = new FolderId(reader,"ParentFolderId");
                }
                else if(reader.IsStartElement() && reader.LocalName == "FolderClass" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // ReadString takes the element's text content and moves the reader past it.
                    folderClass = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "DisplayName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    displayName = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "ManagedFolderInformation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    managedFolderInformation = new ManagedFolderInformation(reader);
                }
                else if(reader.IsStartElement() && reader.LocalName == "EffectiveRights" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    effectiveRights = new EffectiveRights(reader);
                }
                else if(reader.IsStartElement() && reader.LocalName == "PermissionSet" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    permissionSet = new PermissionSet(reader);
                }
                else if(reader.IsStartElement() && reader.LocalName == "SearchParameters" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // If the text is empty, searchParameters keeps its earlier value instead of
                    // being deserialized.
                    string tmp = reader.ReadString();

                    if(tmp != null && tmp.Length > 0)
                    {
                        searchParameters = XmlHelper.DeserializeSearchParameters(tmp);
                    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "PolicyTag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    policyTag = new RetentionTag(reader);
                }
                else if(reader.IsStartElement() && reader.LocalName == "ArchiveTag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    archiveTag = new RetentionTag(reader);
                }
                else if(reader.IsStartElement() && reader.LocalName == "PolicyTagHistory" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string tmp = reader.ReadString();

                    if(tmp != null && tmp.Length > 0)
                    {
                        // int.Parse throws FormatException on text that is not an integer. Empty
                        // text is skipped, so the field keeps its previous value.
                        policyTagHistory = int.Parse(tmp);
                    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "ArchiveTagHistory" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string tmp = reader.ReadString();

                    if(tmp != null && tmp.Length > 0)
                    {
                        archiveTagHistory = int.Parse(tmp);
                    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Known MAPI properties are also copied into typed fields. A match needs both
                    // the tag and the type, so a tag sent with a different property type is left
                    // only in the list.
                    ExtendedProperty tmp = new ExtendedProperty(reader);

                    if(tmp.PropertyPath is PropertyTag)
                    {
                        PropertyTag propertyTag = (PropertyTag)tmp.PropertyPath;

                        // For example, a PR_CONTENT_UNREAD property with the value "3" sets
                        // unreadCount to 3. An empty value leaves unreadCount unchanged.
                        if(propertyTag.Tag == MapiPropertyTag.PR_CONTENT_UNREAD.Tag && propertyTag.Type == MapiPropertyTag.PR_CONTENT_UNREAD.Type)
                        {
                            if(tmp.Value != null && tmp.Value.Length > 0)
                            {
                                unreadCount = int.Parse(tmp.Value);
                            }
                        }
                        else if(propertyTag.Tag == MapiPropertyTag.PR_COMMENT.Tag && propertyTag.Type == MapiPropertyTag.PR_COMMENT.Type)
                        {
                            comment = tmp.Value;
                        }
                        else if(propertyTag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && propertyTag.Type == MapiPropertyTag.PR_ENTRYID.Type)
                        {
                            entryId = tmp.Value;
                        }
                        else if(propertyTag.Tag == MapiPropertyTag.PR_CREATION_TIME.Tag && propertyTag.Type == MapiPropertyTag.PR_CREATION_TIME.Type)
                        {
                            // Unlike the numeric and boolean cases, the value goes to
                            // DateTimeParser.Parse without an empty check.
                            creationTime = DateTimeParser.Parse(tmp.Value);
                        }
                        else if(propertyTag.Tag == MapiPropertyTag.PR_LAST_MODIFICATION_TIME.Tag && propertyTag.Type == MapiPropertyTag.PR_LAST_MODIFICATION_TIME.Type)
                        {
                            lastModificationTime = DateTimeParser.Parse(tmp.Value);
                        }
                        else if(propertyTag.Tag == MapiPropertyTag.PR_MESSAGE_SIZE_EXTENDED.Tag && propertyTag.Type == MapiPropertyTag.PR_MESSAGE_SIZE_EXTENDED.Type)
                        {
                            if(tmp.Value != null && tmp.Value.Length > 0)
                            {
                                size = long.Parse(tmp.Value);
                            }
                        }
                        else if(propertyTag.Tag == MapiPropertyTag.PR_ATTR_HIDDEN.Tag && propertyTag.Type == MapiPropertyTag.PR_ATTR_HIDDEN.Type)
                        {
                            if (tmp.Value != null && tmp.Value.Length > 0)
                            {
                                // bool.Parse accepts "true" or "false" in any letter case and
                                // throws on any other non-empty text.
                                isHidden = bool.Parse(tmp.Value);
                            }
                        }
                        else if(propertyTag.Tag == MapiPropertyTag.PR_ATTR_READONLY.Tag && propertyTag.Type == MapiPropertyTag.PR_ATTR_READONLY.Type)
                        {
                            if (tmp.Value != null && tmp.Value.Length > 0)
                            {
                                isReadOnly = bool.Parse(tmp.Value);
                            }
                        }
                        else if(propertyTag.Tag == MapiPropertyTag.PR_ATTR_SYSTEM.Tag && propertyTag.Type == MapiPropertyTag.PR_ATTR_SYSTEM.Type)
                        {
                            if (tmp.Value != null && tmp.Value.Length > 0)
                            {
                                isSystem = bool.Parse(tmp.Value);
                            }
                        }
                        else if(propertyTag.Tag == MapiPropertyTag.PR_SUBFOLDERS.Tag && propertyTag.Type == MapiPropertyTag.PR_SUBFOLDERS.Type)
                        {
                            if (tmp.Value != null && tmp.Value.Length > 0)
                            {
                                hasSubFolder = bool.Parse(tmp.Value);
                            }
                        }
                        else if(propertyTag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && propertyTag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
                        {
                            searchKey = tmp.Value;
                        }
                    }
				
                    // Every extended property is kept in the list, including those already copied
                    // into typed fields above.
                    extendedProperties.Add(tmp);
                }
				
                // The end is either the closing tag or a self-closing ContactsFolder element. In
                // the self-closing case, IsEmptyElement is true while the reader is still on the
                // start tag, and there will be no separate end node.
                if (reader.LocalName == "ContactsFolder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.LocalName == "ContactsFolder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.IsEmptyElement)
                {
                    break;
                }
                else
                {
                    // Moves one node forward. Skipped or unknown content is stepped over one node
                    // at a time.
                    reader.Read();
                }
            }
		}
	
		/// <summary>
		/// Builds the folder's markup by string concatenation in a fixed order: class, name,
		/// comment, hidden flag, extended properties, then permission set. Null fields are left
		/// out. Identifiers, rights and retention tags read by Parse are never written.
		/// </summary>
		internal override string ToXml()
		{
			string tmpString = "<t:ContactsFolder>";

			if (folderClass != null) 
			{
				// The text values pass through XmlHelper.GetValidXml before embedding, while the
				// surrounding tags are literal strings.
				tmpString += "<t:FolderClass>" + XmlHelper.GetValidXml(folderClass) + "</t:FolderClass>";
			}

			if (displayName != null)
			{
				tmpString += "<t:DisplayName>" + XmlHelper.GetValidXml(displayName) + "</t:DisplayName>";
			}

			if (comment != null)
			{
				// The comment is written as an extended property with the PR_COMMENT tag and the
				// String property type, rather than as its own element.
				tmpString += "<t:ExtendedProperty><t:ExtendedFieldURI PropertyTag=\"" + MapiPropertyTag.PR_COMMENT.Tag + "\" PropertyType=\"String\" /><t:Value>" + XmlHelper.GetValidXml(comment) + "</t:Value></t:ExtendedProperty>";
			}

			// Only true is written. A false isHidden adds nothing, so this method cannot send an
			// explicit false.
			if (isHidden) 
			{
				ExtendedProperty tmpProperty = new ExtendedProperty(MapiPropertyTag.PR_ATTR_HIDDEN, true);					
				tmpString += tmpProperty.ToString();
			}					
            
            // Extended properties are appended in list order, each through its own ToString.
            for(int i = 0 ; i < extendedProperties.Count ; i++)
            {
                tmpString += extendedProperties[i].ToString();
            }

            if(permissionSet != null)
            {
                tmpString += permissionSet.ToString();
            }

			// Closes the ContactsFolder element opened at the start. Every fragment above is
			// nested inside it.
			tmpString += "</t:ContactsFolder>";
			return tmpString;
		}
		
		/// <summary>
		/// Returns the display name whenever it is non-null, even when empty. For example, a folder
		/// named "Team" prints "Team", and a folder with a null name prints whatever base.ToString
		/// gives.
		/// </summary>
		public override string ToString()
		{
			if (displayName != null)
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
