using System;
using System.Xml;
using Independentsoft.Exchange.Service;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Specifies a collection of rights related to whom the owner of the calendar shares.
	/// </summary>
    public class CalendarPermission
    {
		private UserId userId;
		private bool canCreateItems;
		private bool canCreateSubFolders;
		private bool isFolderOwner;
		private bool isFolderVisible;
		private bool isFolderContact;
		private PermissionAction editItems = PermissionAction.None;
		private PermissionAction deleteItems = PermissionAction.None;
		private CalendarPermissionReadAccess readItems = CalendarPermissionReadAccess.None;
		private CalendarPermissionLevel level = CalendarPermissionLevel.None;
		
		/// <summary>
        /// CalendarPermission constructor.
        /// </summary>
        public CalendarPermission()
        {
        }		
		
		/// <summary>
		/// Expects the reader to be positioned at or inside a Permission element in the types
		/// namespace. Parsing stops on that element's end tag or on an empty Permission element.
		/// </summary>
		internal CalendarPermission(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Each child element is matched by local name and namespace. Elements from other
		/// namespaces, and unknown children, are stepped over by the Read at the bottom of the
		/// loop. Fields with no element keep their defaults: false, or None for the enums.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while(true)
			{
				// The UserId constructor consumes the element through the same reader. After it
				// returns, the end-of-Permission check below sees wherever that constructor left
				// the reader.
				if (reader.IsStartElement() && reader.LocalName == Constants.UserId && reader.NamespaceURI == Constants.TypesNamespace)
				{
					userId = new UserId(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.CanCreateItemsMessage && reader.NamespaceURI == Constants.TypesNamespace) 
				{
					// ReadString moves the reader past the element's text. An empty element gives
					// an empty string, and the field keeps its default.
					String valueString = reader.ReadString();

					if (valueString != null) 
					{
						if (valueString.Length > 0) 
						{
							// bool.Parse accepts "true" or "false" in any letter case with
							// surrounding white space. Other text, such as "1", throws
							// FormatException.
							this.canCreateItems = bool.Parse(valueString);
						}                    
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.CanCreateSubFoldersMessage && reader.NamespaceURI == Constants.TypesNamespace) 
				{
					String valueString = reader.ReadString();

					if (valueString != null) 
					{
						if (valueString.Length > 0) 
						{
							this.canCreateSubFolders = bool.Parse(valueString);
						}                    
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.IsFolderOwnerMessage && reader.NamespaceURI == Constants.TypesNamespace) 
				{
					String valueString = reader.ReadString();

					if (valueString != null) 
					{
						if (valueString.Length > 0) 
						{
							this.isFolderOwner = bool.Parse(valueString);
						}                    
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.IsFolderVisibleMessage && reader.NamespaceURI == Constants.TypesNamespace) 
				{
					String valueString = reader.ReadString();

					if (valueString != null) 
					{
						if (valueString.Length > 0) 
						{
							this.isFolderVisible = bool.Parse(valueString);
						}                    
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.IsFolderContactMessage && reader.NamespaceURI == Constants.TypesNamespace) 
				{
					String valueString = reader.ReadString();

					if (valueString != null) 
					{
						if (valueString.Length > 0) 
						{
							this.isFolderContact = bool.Parse(valueString);
						}                    
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.EditItemsMessage && reader.NamespaceURI == Constants.TypesNamespace) 
				{
					String valueString = reader.ReadString();

					if (valueString != null) 
					{
						if (valueString.Length > 0) 
						{
							this.editItems = PermissionActionEnumExtension.Parse(valueString);
						}                    
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.DeleteItemsMessage && reader.NamespaceURI == Constants.TypesNamespace) 
				{
					String valueString = reader.ReadString();

					if (valueString != null) 
					{
						if (valueString.Length > 0) 
						{
							this.deleteItems = PermissionActionEnumExtension.Parse(valueString);
						}                    
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ReadItemsMessage && reader.NamespaceURI == Constants.TypesNamespace) 
				{
					String valueString = reader.ReadString();
	
					if (valueString != null) 
					{
						if (valueString.Length > 0) 
						{
							this.readItems = CalendarPermissionReadAccessEnumExtension.Parse(valueString);
						}                    
					}                    
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.PermissionLevelMessage && reader.NamespaceURI == Constants.TypesNamespace) 
				{
					String valueString = reader.ReadString();

					if (valueString != null) 
					{
						if (valueString.Length > 0) 
						{
							this.level = CalendarPermissionLevelEnumExtension.Parse(valueString);
						}                    
					}                    
				}

				// This check runs after every branch, so the loop ends as soon as the reader rests
				// on the Permission end tag. If the document ends first, LocalName becomes empty
				// and Read keeps returning false, so the loop never exits.
				if (reader.LocalName == Constants.PermissionMessage && reader.NamespaceURI == Constants.TypesNamespace && reader.NodeType == XmlNodeType.EndElement) 
				{
					break;
				}
				else if (reader.LocalName == Constants.PermissionMessage && reader.NamespaceURI == Constants.TypesNamespace && reader.IsEmptyElement)
				{
					break;                    
				}
				else
				{
					reader.Read();
				}
			}
		}
		
		/// <summary>
        /// Returns a string that represents the current CalendarPermission.
        /// </summary>
        /// <returns>string element of Permission</returns>
        public override String ToString()
        {
            String b = "<t:Permission>";

			// UserId is left out when null. A permission without a user is still written.
			if (userId != null) 
			{
				b += userId.dda();
			}

			// Flags are emitted only when true. Omitting an element is how false is expressed.
			if (canCreateItems) 
			{
				b += "<t:CanCreateItems>true</t:CanCreateItems>";
			}
			
			if (canCreateSubFolders) 
			{
				b += "<t:CanCreateSubFolders>true</t:CanCreateSubFolders>";
			}
			
			if (isFolderOwner) 
			{
				b += "<t:IsFolderOwner>true</t:IsFolderOwner>";
			}
			
			if (isFolderVisible) 
			{
				b += "<t:IsFolderVisible>true</t:IsFolderVisible>";
			}
			
			if (isFolderContact) 
			{
				b += "<t:IsFolderContact>true</t:IsFolderContact>";
			}
			
			// Enum elements equal to None are omitted. That reads back as None because Parse
			// leaves the field at its default when the element is absent.
			if (editItems != PermissionAction.None) 
			{
				b = b + "<t:EditItems>" + editItems.ToEncodedString() + "</t:EditItems>";
			}
			
			if (deleteItems != PermissionAction.None) 
			{
				b = b + "<t:DeleteItems>" + deleteItems.ToEncodedString() + "</t:DeleteItems>";
			}
			
			if (readItems != CalendarPermissionReadAccess.None) 
			{
				b = b + "<t:ReadItems>" + readItems.ToEncodedString() + "</t:ReadItems>";
			}
			
			// PermissionLevel is always written, even when it is None, unlike the other elements.
			// Values are inserted without XML escaping and rely on ToEncodedString producing
			// markup-free text.
			b = b + "<t:PermissionLevel>" + level.ToEncodedString() + "</t:PermissionLevel>";
			
			b += "</t:Permission>";

            return b;
        }

		/// <summary>
        /// Represents the identifier for the user for whom the permissions listed under the Permission element apply.
        /// </summary>
        public UserId UserId
        {
            get 
			{ 
				return userId; 
			}
            set 
			{ 
				userId = value; 
			}
        }
		
		/// <summary>
        /// Represents whether the user can create items in the shared calendar.
        /// </summary>
        public bool CanCreateItems
        {
            get 
			{ 
				return canCreateItems; 
			}
            set 
			{ 
				canCreateItems = value; 
			}
        }
		
		/// <summary>
        /// Represents whether the user can create subfolders in the shared calendar.
        /// </summary>
        public bool CanCreateSubFolders
        {
            get 
			{ 
				return canCreateSubFolders; 
			}
            set 
			{ 
				canCreateSubFolders = value; 
			}
        }
		
		/// <summary>
        /// Represents whether the user is the owner of the folder.
        /// </summary>
        public bool IsFolderOwner
        {
            get 
			{ 
				return isFolderOwner; 
			}
            set 
			{ 
				isFolderOwner = value; 
			}
        }
		
		/// <summary>
        /// Represents whether the folder is visible to the user.
        /// </summary>
        public bool IsFolderVisible
        {
            get 
			{ 
				return isFolderVisible; 
			}
            set 
			{ 
				isFolderVisible = value; 
			}
        }
		
		/// <summary>
        /// Represents whether the user is a contact of the folder owner.
        /// </summary>
        public bool IsFolderContact
        {
            get 
			{ 
				return isFolderContact; 
			}
            set 
			{ 
				isFolderContact = value; 
			}
        }
		
		/// <summary>
        /// Represents a value indicating which items in the shared calendar the user has the right to edit.
        /// </summary>
        public PermissionAction EditItems
        {
            get 
			{ 
				return editItems; 
			}
            set 
			{ 
				editItems = value; 
			}
        }
		
		/// <summary>
        /// Represents a value indicating which items in the shared calendar the user has the right to delete.
        /// </summary>
        public PermissionAction DeleteItems
        {
            get 
			{ 
				return deleteItems; 
			}
            set 
			{ 
				deleteItems = value; 
			}
        }
		
		/// <summary>
        /// Represents a value indicating whether the user has the right to see private or private and public calendar items in the calendar.
        /// </summary>
        public CalendarPermissionReadAccess ReadItems
        {
            get 
			{ 
				return readItems; 
			}
            set 
			{ 
				readItems = value; 
			}
        }
		
		/// <summary>
        /// Represents a named default set of permissions.
        /// </summary>
        public CalendarPermissionLevel Level
        {
            get 
			{ 
				return level; 
			}
            set 
			{ 
				level = value; 
			}
        }
    }
}
