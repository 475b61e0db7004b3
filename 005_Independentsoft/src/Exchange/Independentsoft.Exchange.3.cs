/*
 * Five data classes model user-configuration dictionary keys and values, user-configuration names,
 * user identities and user mailboxes for Exchange Web Services. Each can be built in code, filled
 * from an XmlTextReader that sits on its element, or written back as a "t:"-prefixed XML string.
 * Every reader constructor hands the reader to a private Parse loop. The loop walks node by node,
 * picks up known child elements in Namespace.T, and returns when it meets its own end tag or finds
 * its own element empty, leaving the caller's reader on that node. GetXml builds markup by string
 * concatenation, encoding text through Util.EncodeXmlValue and mapping enums through Util helpers.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Pairs a type tag, which defaults to String, with an ordered list of string values written
	/// under the key element.
	/// </summary>
	public class UserConfigurationDictionaryKey
	{
		private UserConfigurationDictionaryObjectType type = UserConfigurationDictionaryObjectType.String;		
		private IList<string> values = new List<string>();

		public UserConfigurationDictionaryKey()
		{
		}

		/// <summary>
		/// The value is added even when null, so Values.Count becomes 1, but GetXml writes no
		/// element for a null entry.
		/// </summary>
		public UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType type, String value)
		{
			this.type = type;
			values.Add(value);
		}

		/// <summary>
		/// Elements are added one at a time to this instance's own list, so later changes to the
		/// caller's list do not reach this key. A null list leaves Values empty.
		/// </summary>
		public UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType type, IList<string> values)
		{
			this.type = type;
			
			if(values != null)
            {
                for (int i = 0; i < values.Count; i++)
                {
                    this.values.Add(values[i]);
                }
            }
		}

		internal UserConfigurationDictionaryKey(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Each pass tests the current node against every known child, then advances by one node.
		/// ReadString consumes a child's text, so the reader is no longer on a start element when
		/// the later checks in the same pass run, and nothing is read twice.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while(true)
			{
				// An empty Type element leaves the type at its previous value, String unless
				// already set.
				if(reader.IsStartElement() && reader.LocalName == "Type" && reader.NamespaceURI == Namespace.T)
				{
					string typeString = reader.ReadString();
                                                   
					if(typeString != null && typeString.Length > 0)
					{
						type = Util.ParseUserConfigurationDictionaryObjectType(typeString);
					}
				}

				if(reader.IsStartElement())
				{
					if(reader.LocalName == "UserConfigurationDictionaryKeyValue" && reader.NamespaceURI == Namespace.T)
					{
						string valueString = reader.ReadString();
                                                 
						// Values are appended in document order. A value element with no text adds
						// an empty string.
						values.Add(valueString);
					}
				}

                // Returning on the end tag stops parsing at this element's boundary. A
                // self-closing <t:UserConfigurationDictionaryKey/> is caught by the IsEmptyElement
                // test on the first pass, so the reader never walks into a sibling's content.
                if (reader.LocalName == "UserConfigurationDictionaryKey" && reader.NamespaceURI == Namespace.T)
				{
					if(reader.NodeType == XmlNodeType.EndElement)
					{
						return;
					}
				
					if(reader.IsEmptyElement)
					{
						return;
					}
				}

				reader.Read();
			}
		}

		/// <summary>
		/// The Type element is always written, followed by one value element per non-null entry. A
		/// key with no values still produces the wrapper and its Type.
		/// </summary>
		internal string GetXml()
		{
			string xml = "<t:UserConfigurationDictionaryKey>";

			xml = xml + "<t:Type>" + Util.GetUserConfigurationDictionaryObjectTypeString(type) + "</t:Type>";

			for(int i=0; i<values.Count; i++)
			{
				if(values[i] != null)
				{
					xml = xml + "<t:UserConfigurationDictionaryKeyValue>" + Util.EncodeXmlValue(values[i]) + "</t:UserConfigurationDictionaryKeyValue>";
				}
			}

			xml = xml + "</t:UserConfigurationDictionaryKey>";

			return xml;
		}

		public UserConfigurationDictionaryObjectType Type
		{
			get{return type;}
			set{type = value;}
		}
		
		/// <summary>
		/// Returns the live list with no setter, so adding or removing through this property
		/// changes what GetXml writes.
		/// </summary>
		public IList<string> Values
		{
			get{return values;}
		}
	}
}

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Same shape as UserConfigurationDictionaryKey, but it uses UserConfigurationDictionaryValue
	/// as the wrapper and UserConfigurationDictionaryObjectValue for each entry.
	/// </summary>
	public class UserConfigurationDictionaryValue
	{
		private UserConfigurationDictionaryObjectType type = UserConfigurationDictionaryObjectType.String;		
		private IList<string> values = new List<string>();

		public UserConfigurationDictionaryValue()
		{
		}

		public UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType type, String value)
		{
			this.type = type;
			values.Add(value);
		}

		public UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType type, IList<string> values)
		{
			this.type = type;
			
			if(values != null)
            {
                for (int i = 0; i < values.Count; i++)
                {
                    this.values.Add(values[i]);
                }
            }
		}

		internal UserConfigurationDictionaryValue(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			while(true)
			{
				if(reader.IsStartElement() && reader.LocalName == "Type" && reader.NamespaceURI == Namespace.T)
				{
					string typeString = reader.ReadString();
                                                   
					if(typeString != null && typeString.Length > 0)
					{
						type = Util.ParseUserConfigurationDictionaryObjectType(typeString);
					}
				}

				if(reader.IsStartElement())
				{
					// The entry element name differs from the key's, so key and value markup
					// cannot be read by each other's Parse.
					if(reader.LocalName == "UserConfigurationDictionaryObjectValue" && reader.NamespaceURI == Namespace.T)
					{
						string valueString = reader.ReadString();
                                                 
						values.Add(valueString);
					}
				}

                if (reader.LocalName == "UserConfigurationDictionaryValue" && reader.NamespaceURI == Namespace.T)
				{
					if(reader.NodeType == XmlNodeType.EndElement)
					{
						return;
					}
				
					if(reader.IsEmptyElement)
					{
						return;
					}
				}

				reader.Read();
			}
		}

		internal string GetXml()
		{
			string xml = "<t:UserConfigurationDictionaryValue>";

			xml = xml + "<t:Type>" + Util.GetUserConfigurationDictionaryObjectTypeString(type) + "</t:Type>";

			for(int i=0; i<values.Count; i++)
			{
				if(values[i] != null)
				{
					xml = xml + "<t:UserConfigurationDictionaryObjectValue>" + Util.EncodeXmlValue(values[i]) + "</t:UserConfigurationDictionaryObjectValue>";
				}
			}

			xml = xml + "</t:UserConfigurationDictionaryValue>";

			return xml;
		}

		public UserConfigurationDictionaryObjectType Type
		{
			get{return type;}
			set{type = value;}
		}
		
		public IList<string> Values
		{
			get{return values;}
		}
	}
}

namespace Independentsoft.Exchange
{		
	/// <summary>
	/// Holds a configuration name, carried as an XML attribute, and the folder it belongs to,
	/// carried as a child element.
	/// </summary>
	public class UserConfigurationName
	{
		private string name;
		private FolderId folderId;
	
		public UserConfigurationName()
		{
			
		}

		public UserConfigurationName(string name, FolderId folderId)
		{
			this.name = name;
			this.folderId = folderId;
		}

		internal UserConfigurationName(XmlTextReader reader)
		{
            // The Name attribute must be taken while the reader is still on the start element,
            // because Parse moves the reader past it.
            string nameAttribute = reader.GetAttribute("Name");

            Parse(reader);
                        
            Name = nameAttribute;
		}

		private void Parse(XmlTextReader reader)
		{
			while(true)
			{							
				if(reader.IsStartElement())
				{	            
					// Either a FolderId or a DistinguishedFolderId child fills the same field. If
					// both appear, the one read later wins.
					if(reader.LocalName == "FolderId" && reader.NamespaceURI == Namespace.T)
					{
						folderId = new FolderId(reader, "FolderId");
					}
				}				
				
				if(reader.IsStartElement())
				{	            
					if(reader.LocalName == "DistinguishedFolderId" && reader.NamespaceURI == Namespace.T)
					{
						folderId = new StandardFolderId(reader);
					}
				}
					
				if(reader.LocalName == "UserConfigurationName" && reader.NamespaceURI == Namespace.T)
				{
					if(reader.NodeType == XmlNodeType.EndElement)
					{
						return;
					}
			
					if(reader.IsEmptyElement)
					{
						return;
					}
				}
				
				reader.Read();
			}
		}

		internal string GetXml()
		{
			return GetXml("UserConfigurationName");			
		}

		/// <summary>
		/// The localName parameter lets the same content be written under another element name.
		/// When name is null the Name attribute is left out, and a null folder gives an element
		/// with no children.
		/// </summary>
		internal string GetXml(string localName)
		{
			string xml = "";

		    if(name != null)
		    {
			    xml = "<t:" + localName + " Name=\"" + Util.EncodeXmlValue(name) + "\">";
			}
			else
			{
			    xml = "<t:" + localName + ">"; 
			}
			
			if(folderId != null)
			{
				xml = xml + folderId.GetXml();
			}
		
			xml = xml + "</t:" + localName + ">";

			return xml;
		}
		
		
		public string Name
		{
			get{return name;}
			set{name = value;}
		}

		public FolderId FolderId
		{
			get{return folderId;}
			set{folderId = value;}
		}
	}
}

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Identifies a user by any mix of SID, primary SMTP address, display name and a StandardUser
    /// value.
    /// </summary>
    public class UserId
	{
		private string sid;
		private string primarySmtpAddress;
		private string displayName;
		/// <summary>
		/// None marks that no StandardUser element is read or written.
		/// </summary>
		private StandardUser standardUser = StandardUser.None;

		public UserId()
		{
		}

		public UserId(string primarySmtpAddress)
		{
			this.primarySmtpAddress = primarySmtpAddress;
		}

		public UserId(string primarySmtpAddress, string displayName)
		{
			this.primarySmtpAddress = primarySmtpAddress;
			this.displayName = displayName;
		}

		public UserId(StandardUser standardUser)
		{
			this.standardUser = standardUser;
		}

		internal UserId(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			while(true)
			{
			 	if(reader.IsStartElement())
				{
					if(reader.LocalName == "SID" && reader.NamespaceURI == Namespace.T)
					{
						sid = reader.ReadString();
					}				
				}
				
				if(reader.IsStartElement())
				{
					if(reader.LocalName == "PrimarySmtpAddress" && reader.NamespaceURI == Namespace.T)
					{
						primarySmtpAddress = reader.ReadString();
					}				
				}
				
				if(reader.IsStartElement())
				{
					if(reader.LocalName == "DisplayName" && reader.NamespaceURI == Namespace.T)
					{
						displayName = reader.ReadString();
					}				
				}
				
				if(reader.IsStartElement())
				{
					if(reader.LocalName == "StandardUser" && reader.NamespaceURI == Namespace.T)
					{
						string standardUserString = reader.ReadString();
						
						// An empty StandardUser element keeps the previous value instead of
						// calling Util.ParseStandardUser.
						if(standardUserString != null && standardUserString.Length > 0)
						{
							standardUser = Util.ParseStandardUser(standardUserString);
						}
					}				
				}

				if(reader.LocalName == "UserId" && reader.NamespaceURI == Namespace.T)
				{
					if(reader.NodeType == XmlNodeType.EndElement)
					{
						return;
					}
			
					if(reader.IsEmptyElement)
					{
						return;
					}
				}
				
				reader.Read();
			}
		}

		/// <summary>
		/// Only fields that are set are written, in a fixed order: SID, address, display name,
		/// StandardUser. A default UserId gives "&lt;t:UserId&gt;&lt;/t:UserId&gt;".
		/// </summary>
		internal string GetXml()
		{
			string xml = "<t:UserId>";
 
			if(sid != null)
			{
				xml += "<t:SID>" + Util.EncodeXmlValue(sid) + "</t:SID>";
			}

			if(primarySmtpAddress != null)
			{
				xml += "<t:PrimarySmtpAddress>" + Util.EncodeXmlValue(primarySmtpAddress) + "</t:PrimarySmtpAddress>";
			}

			if(displayName != null)
			{
				xml += "<t:DisplayName>" + Util.EncodeXmlValue(displayName) + "</t:DisplayName>";
			}

			if(standardUser != StandardUser.None)
			{
				xml = xml + "<t:StandardUser>" + Util.GetStandardUserString(standardUser) + "</t:StandardUser>";			
			}
			
			xml += "</t:UserId>";

			return xml;	
		}

		/// <summary>
		/// With no display name, object's ToString is used, which returns the type name.
		/// </summary>
		public override string ToString() 
		{
			if (this.displayName != null)
			{
				return this.displayName;
			}
			else
			{
				return base.ToString();
			}
		}

		public string Sid
		{
			get{return sid;}
			set{sid = value;}
		}

		public string PrimarySmtpAddress
		{
			get{return primarySmtpAddress;}
			set{primarySmtpAddress = value;}
		}

		public string DisplayName
		{
			get{return displayName;}
			set{displayName = value;}
		}

		public StandardUser StandardUser
		{
			get{return standardUser;}
			set{standardUser = value;}
		}
	}
}

namespace Independentsoft.Exchange
{	
	/// <summary>
	/// Names a mailbox by its Id and marks whether it is an archive mailbox. isArchive defaults to
	/// false.
	/// </summary>
	public class UserMailbox
	{
		private string id;
		private bool isArchive;

		public UserMailbox()
		{
		}

		public UserMailbox(string id)
		{
			this.id = id;
		}

		public UserMailbox(string id, bool isArchive)
		{
			this.id = id;
			this.isArchive = isArchive;
		}
        
		internal UserMailbox(XmlTextReader reader)
		{
			// Id and IsArchive may come as attributes on the start element, so they are read
			// before Parse moves the reader past it.
			string idAttribute = reader.GetAttribute("Id");
			string isArchiveAttribute = reader.GetAttribute("IsArchive");

			if(idAttribute != null)
			{
				id = idAttribute;
			}

			if(isArchiveAttribute != null && isArchiveAttribute.Length > 0)
			{
				// XmlConvert.ToBoolean takes the XML Schema forms "true", "false", "1" and "0".
				isArchive = XmlConvert.ToBoolean(isArchiveAttribute);
			}

			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			while(true)
			{
			 	if(reader.IsStartElement())
				{
					if(reader.LocalName == "Id" && reader.NamespaceURI == Namespace.T)
					{
						id = reader.ReadString();
					}				
				}
				
		 		if(reader.IsStartElement())
				{
					if(reader.LocalName == "IsArchive" && reader.NamespaceURI == Namespace.T)
					{
						string boolString = reader.ReadString();
			
						if(boolString != null && boolString.Length > 0)
						{
							// Boolean.Parse accepts only "true" or "false", ignoring case and
							// surrounding whitespace, and throws FormatException on anything else,
							// including "1". An element value overrides an attribute read earlier.
							isArchive = Boolean.Parse(boolString);
						}
					}				
				}

				if(reader.LocalName == "UserMailbox" && reader.NamespaceURI == Namespace.T)
				{
					if(reader.NodeType == XmlNodeType.EndElement)
					{
						return;
					}
			
					if(reader.IsEmptyElement)
					{
						return;
					}
				}

				reader.Read();
			}
		}

		/// <summary>
		/// IsArchive is always written as "true" or "false", even when it is false, and the Id
		/// attribute is always written, whether or not id was set.
		/// </summary>
		internal string GetXml()
		{
			string attributes = " Id=\"" + Util.EncodeXmlValue(id) + "\"";

			if(isArchive)
			{
				attributes += " IsArchive=\"true\"";
			}
			else
			{
				attributes += " IsArchive=\"false\"";
			}

			string xml = "<t:UserMailbox" + attributes + "/>";
			// The element is written self-closing with Id and IsArchive as attributes; reading
			// accepts them either as attributes or as child elements.
			return xml;
		}

		public string Id
		{
			get{return id;}
			set{id = value;}
		}

		/// <summary>
		/// Not nullable, so a mailbox read without any IsArchive attribute or element reports
		/// false.
		/// </summary>
		public bool IsArchive
		{
			get{return isArchive;}
			set{isArchive = value;}
		}
	}
}
