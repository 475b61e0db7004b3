/*
 * Holds one retention policy tag and converts it between two XML shapes. One internal constructor
 * reads child elements in the types namespace, such as DisplayName and RetentionPeriod, until the
 * enclosing RetentionPolicyTag element ends. The other reads the current element's attributes plus
 * a nested ContentSettings element, and the element's name sets the archive flags. ToXml writes
 * only the attribute shape and names the element from those same flags, so its output matches what
 * the second constructor reads. Period and RetentionAction reach that shape only through
 * ContentSettings.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Retention policy tag (RPT) is applied on to a folder or mail item that defines the retention period (Time To Live) and retention action to be performed when the content expires. 
	/// </summary>
	public class RetentionPolicyTag
	{
		private string displayName;
		private string id;
		private int period;
		private ElcFolderType type = ElcFolderType.All;
		private RetentionAction retentionAction = RetentionAction.None;
        private string description;
        private bool isVisible;
        private bool isArchive;
        /// <summary>
        /// Set only by the attribute parser when the element is named Tag; together with isArchive
        /// it picks the element name in ToXml.
        /// </summary>
        private bool isDefaultArchive;
        private bool optedInto;
        private string objectGuid;
        /// <summary>
        /// Read from and written to the MustDisplayCommentString attribute; the child-element
        /// parser never sets it.
        /// </summary>
        private bool mustDisplayDescription;
        /// <summary>
        /// When parsed, its Period and RetentionAction are copied into period and retentionAction,
        /// and ToXml writes it as the only carrier of those two values.
        /// </summary>
        private ContentSettings contentSettings;

        public RetentionPolicyTag()
		{
		
		}

		internal RetentionPolicyTag(XmlTextReader reader)
		{
			Parse(reader);
		}        

		/// <summary>
		/// Walks forward one node at a time, filling fields from recognised child elements and
		/// skipping everything else. It returns at the RetentionPolicyTag end tag, or at once if
		/// that element is self-closing.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while(true)
			{
				if(reader.IsStartElement() && reader.LocalName == "DisplayName" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// ReadString leaves the reader on the child's end tag, so the end checks below
					// do not match it and Read moves on.
					displayName = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "Id" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					id = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "RetentionPeriod" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string text = reader.ReadString();

                    // A missing or empty value leaves period at 0; otherwise int.Parse converts
                    // it, for example "30" gives 30, and it throws on non-numeric text.
                    if (text != null)
                    {
                        if (text.Length > 0)
                        {
                            period = int.Parse(text);
                        }
                    }					
				}
                else if (reader.IsStartElement() && reader.LocalName == "Type" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string text = reader.ReadString();

                    if (text != null)
                    {
                        if (text.Length > 0)
                        {
                            type = EnumUtil.ParseElcFolderType(text);
                        }
                    }							
				}
                else if (reader.IsStartElement() && reader.LocalName == "RetentionAction" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string text = reader.ReadString();

                    if (text != null)
                    {
                        if (text.Length > 0)
                        {
                            retentionAction = EnumUtil.ParseRetentionAction(text);
                        }
                    }					
				}
                else if (reader.IsStartElement() && reader.LocalName == "Description" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    description = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsVisible" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string text = reader.ReadString();

                    if (text != null)
                    {
                        if (text.Length > 0)
                        {
                            // Boolean.Parse accepts true or false in any letter case and throws on
                            // any other text.
                            isVisible = Boolean.Parse(text);
                        }
                    }					
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsArchive" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string text = reader.ReadString();

                    if (text != null)
                    {
                        if (text.Length > 0)
                        {
                            isArchive = Boolean.Parse(text);
                        }
                    }					
                }
                else if (reader.IsStartElement() && reader.LocalName == "OptedInto" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string text = reader.ReadString();

                    if (text != null)
                    {
                        if (text.Length > 0)
                        {
                            optedInto = Boolean.Parse(text);
                        }
                    }					
                }

				// Tested on every node after the field checks; both the end tag and a self-closing
				// start tag finish parsing.
				if(reader.LocalName == "RetentionPolicyTag" && reader.NamespaceURI == Constants.TypesNamespace)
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

		internal RetentionPolicyTag(XmlTextReader reader, string node)
		{
			Parse(reader, node);
		}
		
		/// <summary>
		/// Reads the tag from the attributes of the current element, whose local name is node, then
		/// scans its descendants for ContentSettings. Body marks an archive tag and Tag a default
		/// archive tag, while RetentionPolicyTag sets neither flag.
		/// </summary>
		private void Parse(XmlTextReader reader, string node)
		{
			if(node == "Body")
			{
                isArchive = true;
			}
            else if (node == "Tag")
            {
                isDefaultArchive = true;
            }

            // GetAttribute returns null for an absent attribute, so these fields stay null and
            // ToXml then leaves them out.
            objectGuid = reader.GetAttribute("ObjectGuid");
            id = reader.GetAttribute("Id");
            displayName = reader.GetAttribute("DisplayName");
            description = reader.GetAttribute("Description");

			string typeText = reader.GetAttribute("Type");
            string mustDisplayDescriptionText = reader.GetAttribute("MustDisplayCommentString");
            string isVisibleText = reader.GetAttribute("IsVisible");
            string optedIntoText = reader.GetAttribute("OptedInto");
						
			if(typeText != null)
			{
				if(typeText.Length > 0)
				{
                    type = EnumUtil.ParseElcFolderType(typeText);
				}
			}

            if (mustDisplayDescriptionText != null)
            {
                if (mustDisplayDescriptionText.Length > 0)
                {
                    // The value is lowercased and compared with Constants.TrueString, so any other
                    // non-empty text gives false instead of throwing as Boolean.Parse does; a
                    // missing or empty value leaves the field unchanged.
                    mustDisplayDescription = mustDisplayDescriptionText.ToLower() == Constants.TrueString;
                }
            }

            if (isVisibleText != null)
            {
                if (isVisibleText.Length > 0)
                {
                    isVisible = isVisibleText.ToLower() == Constants.TrueString;
                }
            }

            if (optedIntoText != null)
            {
                if (optedIntoText.Length > 0)
                {
                    optedInto = optedIntoText.ToLower() == Constants.TrueString;
                }
            }

			while(true)
			{
				// Only the local name is checked. If several ContentSettings elements appear, the
				// last one's values win; if none appears, period and retentionAction keep 0 and
				// None.
				if(reader.IsStartElement() && reader.LocalName == "ContentSettings" )
				{
                    contentSettings = new ContentSettings(reader);

                    period = contentSettings.Period;
                    retentionAction = contentSettings.RetentionAction;
				}
				
				// Stops at the end tag named node, or when the element itself is self-closing; no
				// namespace is compared here.
				if(reader.LocalName == node)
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
			
				reader.Read();
			}
		}

		/// <summary>
		/// Builds the element by string concatenation, passing free-text values through
		/// XmlUtil.Encode. The name is Body if isArchive, else Tag if isDefaultArchive, else
		/// RetentionPolicyTag, so a tag with both flags set is written as Body, and with no prefix.
		/// </summary>
		internal string ToXml()
		{
			string tagName = "RetentionPolicyTag";

            if (isArchive)
            {
                tagName = "Body";
            }
            else if (isDefaultArchive)
            {
                tagName = "Tag";
            }

			string xml = "<" + tagName;

            if (objectGuid != null)
            {
                xml += " ObjectGuid=\"" + XmlUtil.Encode(objectGuid) + "\"";
            }

            if (id != null)
            {
                xml += " Id=\"" + XmlUtil.Encode(id) + "\"";
            }

            if (displayName != null)
            {
                xml += " DisplayName=\"" + XmlUtil.Encode(displayName) + "\"";
            }

            if (description != null)
            {
                xml += " Description=\"" + XmlUtil.Encode(description) + "\"";
            }			

            // Type and the three boolean attributes are written on every call, while the string
            // attributes above appear only when non-null.
            xml += " Type=\"" + EnumUtil.ParseElcFolderType(type) + "\"";
            xml += "  MustDisplayCommentString=\"" + (mustDisplayDescription ? Constants.TrueString : Constants.FalseString) + "\"";
			xml += "  IsVisible=\"" + (isVisible ? Constants.TrueString : Constants.FalseString) + "\"";
            xml += "  OptedInto=\"" + (optedInto ? Constants.TrueString : Constants.FalseString) + "\"";
            xml += ">";
           
			// period and retentionAction have no attribute of their own, so setting Period without
			// ContentSettings leaves it out of the output.
			if(contentSettings != null)
            {
				xml += contentSettings.ToXml();
            }

			xml += "</" + tagName + ">";
			
			return xml;
		}

		/// <summary>
		/// Gets or sets display name of the Retention policy tag (RPT). 
		/// </summary>
		public string DisplayName
		{
			get{ return displayName;}
			set{ displayName = value;}			
		}

		public string Id
		{
			get{ return id;}
			set{ id = value;}			
		}

		/// <summary>
		/// Gets or sets retention time period in days (time to live).
		/// </summary>
		public int Period
		{
			// The setter does not touch contentSettings, so ToXml keeps writing whatever period
			// that object holds.
			get{ return period;}
			set{ period = value;}			
		}		

		/// <summary>
		/// Gets or sets type of the folder that this Retention policy tag (RPT) can be applied to.
		/// </summary>
		public ElcFolderType Type
		{
			get{ return type;}
			set{ type = value;}			
		}

		/// <summary>
		/// Gets or sets retention action to be taken on the mail item or a folder when the item expires.
		/// </summary>
		public RetentionAction RetentionAction
		{
			get{ return retentionAction;}
			set{ retentionAction = value;}			
		}        

        /// <summary>
        /// Gets or sets description of the Retention policy tag (RPT).
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }

        public bool IsArchive
        {
            // Set by an IsArchive child in the element parser or by a Body element in the
            // attribute parser; in ToXml it takes priority over IsDefaultArchive.
            get { return isArchive; }
            set { isArchive = value; }
        }

        public bool IsDefaultArchive
        {
            get { return isDefaultArchive; }
            set { isDefaultArchive = value; }
        }

        public bool OptedInto
        {
            get { return optedInto; }
            set { optedInto = value; }
        }

        /// <summary>
        /// Gets or sets the globally unique identifier for the retention policy tag (RPT).
        /// </summary>
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

		public bool MustDisplayDescription
		{
			get { return mustDisplayDescription; }
			set { mustDisplayDescription = value; }
		}

        public ContentSettings ContentSettings
        {
            get { return contentSettings; }
            set { contentSettings = value; }
        }
    }
}
