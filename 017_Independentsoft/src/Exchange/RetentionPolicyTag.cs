using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// The RetentionPolicyTag complex type specifies a retention policy tag in the Exchange managed folder link management (ELC) database for an Exchange mailbox that is mapped to the managed primary folder or to a managed custom folder.
    /// </summary>
    public class RetentionPolicyTag                   
	{	
		private string displayName;
        private string id;
        private int period = 0;
        private ElcFolderType type = ElcFolderType.All;
        private RetentionAction retentionAction = RetentionAction.None;
        private string description;
        private bool isVisible;
        private bool isArchive;
        private bool isDefaultArchive;
        private bool optedInto;
        private string objectGuid;
        private bool mustDisplayDescription;
        private ContentSettings contentSettings;
             
        /// <summary>
        /// Gets or sets a value that specifies the retention policy tag name.
        /// </summary>
        public string DisplayName
        {
            get{ return displayName; }
            set{displayName = value;}
        }

        /// <summary>
        /// Gets or sets a value that specifies the identifier of the retention policy tag.
        /// </summary>
        public string Id
        {
            get{ return id; }
            set{id = value;}
        }

        /// <summary>
        /// Gets or sets a value that specifies the lifetime in days of items that are protected by this retention policy tag.
        /// </summary>
        public int Period
        {
            get{ return period; }
            set{period = value;}
        }

        /// <summary>
        /// Gets or sets a value that specifies the type of an Exchange managed folder.
        /// </summary>
        public ElcFolderType Type
        {
            get{ return type; }
            set{type = value;}
        }

        /// <summary>
        /// Gets or sets a value that specifies the action to take when the retention period of the retention policy expires.
        /// </summary>
        public RetentionAction RetentionAction
        {
            get{ return retentionAction; }
            set{retentionAction = value;}
        }

        /// <summary>
        /// Gets or sets a value that specifies the retention policy tag description.
        /// </summary>
        public string Description
        {
            get{ return description; }
            set{description = value;}
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the retention policy is visible in the Microsoft Outlook retention policy UI.
        /// </summary>
        public bool IsVisible
        {
            get{ return isVisible; }
            set{isVisible = value;}
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the managed folder to which the retention policy is applied represents the archive mailbox.
        /// </summary>
        public bool IsArchive
        {
            get{ return isArchive; }
            set{isArchive = value;}
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the retention policy tag is the default archive policy.
        /// </summary>
        public bool IsDefaultArchive
        {
            get{ return isDefaultArchive; }
            set{isDefaultArchive = value;}
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the mailbox has opted into personal archiving.
        /// </summary>
        public bool OptedInto
        {
            get{ return optedInto; }
            set{optedInto = value;}
        }

        /// <summary>
        /// Gets or sets a value that specifies the ObjectGUID of the retention policy tag link.
        /// </summary>
        public string ObjectGuid
        {
            get{ return objectGuid; }
            set{objectGuid = value;}
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the retention policy tag description should be displayed in the Outlook UI.
        /// </summary>
        public bool MustDisplayDescription
        {
            get{ return mustDisplayDescription; }
            set{mustDisplayDescription = value;}
        }

        /// <summary>
        /// Gets or sets a value that specifies the content settings of the retention policy tag. Content settings are settings that are applied based on the type of item to which the retention policy tag is applied. One content settings element applies to voice mails, another to preview messages, and a third to other types of messages.
        /// </summary>
        public ContentSettings ContentSettings
        {
            get{ return contentSettings; }
            set{contentSettings = value;}
        }

        /// <summary>
        /// Initializes a new instance of the RetentionPolicyTag class.
        /// </summary>
        public RetentionPolicyTag()
        {
        }

        /// <summary>
        /// Reads the element form used by the typed responses; the reader is expected to be
        /// positioned on or before the tag's start element.
        /// </summary>
        internal RetentionPolicyTag(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // Scans child elements until the closing RetentionPolicyTag is reached. If that end
            // tag never appears, the reader runs to end of input and keeps returning to this loop.
            while (true)
            {             
			    // Matching requires both local name and the types namespace, so same-named
			    // elements from another namespace are skipped.
			    if (reader.IsStartElement() && (reader.LocalName == Constants.DisplayName) && (reader.NamespaceURI == Constants.TypesNamespace))
			    {
				    displayName = reader.ReadString();
			    }
			    else if (reader.IsStartElement() && (reader.LocalName == Constants.Id) && (reader.NamespaceURI == Constants.TypesNamespace))
			    {
				    id = reader.ReadString();
			    }
			    else if (reader.IsStartElement() && (reader.LocalName == Constants.RetentionPeriod) && (reader.NamespaceURI == Constants.TypesNamespace))
			    {
				    // An empty element leaves the default period of 0 in place instead of reaching
				    // int.Parse; non-numeric text throws FormatException.
				    string periodString = reader.ReadString();
				
				    if (periodString != null && periodString.Length > 0)
				    {
					    period = int.Parse(periodString);
				    }
			    }
			    else if (reader.IsStartElement() && (reader.LocalName == Constants.Type) && (reader.NamespaceURI == Constants.TypesNamespace))
			    {
				    string typeString = reader.ReadString();
				
				    if (typeString != null && typeString.Length > 0)
				    {
					    type = Enums.GetElcFolderType(typeString);
				    }
			    }	
                else if (reader.IsStartElement() && (reader.LocalName == Constants.RetentionAction) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    string retentionActionString = reader.ReadString();
                 
                    if (retentionActionString != null && retentionActionString.Length > 0)
                    {
                        retentionAction = (RetentionAction)System.Enum.Parse(typeof(RetentionAction), retentionActionString);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.Description) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    description = reader.ReadString();
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.IsVisible) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    string isVisibleString = reader.ReadString();

                    if (isVisibleString != null && isVisibleString.Length > 0)
                    {
                        // bool.Parse accepts only "True" or "False" in any case, not "1" or "0",
                        // so other values throw here, unlike the attribute form below.
                        isVisible = bool.Parse(isVisibleString);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.IsArchive) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    string isArchiveString = reader.ReadString();

                    if (isArchiveString != null && isArchiveString.Length > 0)
                    {
                        isArchive = bool.Parse(isArchiveString);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.OptedInto) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    string optedIntoString = reader.ReadString();

                    if (optedIntoString != null && optedIntoString.Length > 0)
                    {
                        optedInto = bool.Parse(optedIntoString);
                    }
                }
			 
			    // The end check runs after every branch, including the one that consumed a value,
			    // because ReadString can leave the reader on the closing tag.
			    if (reader.LocalName == Constants.RetentionPolicyTag && reader.NamespaceURI == Constants.TypesNamespace && reader.NodeType == XmlNodeType.EndElement)
			    {
				    break;
			    }
                else if (reader.LocalName == Constants.RetentionPolicyTag && reader.NamespaceURI == Constants.TypesNamespace && reader.IsEmptyElement)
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
        /// Reads the attribute form, where most values sit on the container element and localName
        /// names that container so the loop knows where to stop.
        /// </summary>
        internal RetentionPolicyTag(XmlTextReader reader, string localName)
        {
            Parse(reader, localName);
        }

        private void Parse(XmlTextReader reader, string localName)
        {
            string typeString = null;
            string isVisibleString = null;
            string mustDisplayDescriptionString = null;
            string isOptedIntoString = null;

            // The mapping is crossed: a DefaultRetentionPolicyTag container sets isArchive, and an
            // ArchiveRetentionPolicyTag container sets isDefaultArchive. ToXml maps these flags
            // back to the same names, so a tag read this way is written back under its original
            // container.
            if (localName == Constants.DefaultRetentionPolicyTag)
            {
                isArchive = true;
            }
            else if (localName == Constants.ArchiveRetentionPolicyTag)
            {
                isDefaultArchive = true;
            }

            // All attributes are read before the loop moves the reader, since GetAttribute only
            // sees the current element.
            objectGuid = reader.GetAttribute(Constants.ObjectGuid);
            displayName = reader.GetAttribute(Constants.DisplayName);          
            typeString = reader.GetAttribute(Constants.Type);
            description = reader.GetAttribute(Constants.Description);
            id = reader.GetAttribute(Constants.Id);
            isVisibleString = reader.GetAttribute(Constants.IsVisible);
            mustDisplayDescriptionString = reader.GetAttribute(Constants.MustDisplayDescription);
            isOptedIntoString = reader.GetAttribute(Constants.OptedInto);
        
            if (typeString != null && typeString.Length > 0)
            {               
			    type = Enums.GetElcFolderType(typeString);	
            }

            if (mustDisplayDescriptionString != null && mustDisplayDescriptionString.Length > 0)
            {
                // Any value other than a case-insensitive "true", for example "1", yields false
                // rather than throwing.
                mustDisplayDescription = mustDisplayDescriptionString.ToLower() == true.ToString().ToLower() ? true : false;
            }

            if (isVisibleString != null && isVisibleString.Length > 0)
             {
                 isVisible = isVisibleString.ToLower() == true.ToString().ToLower() ? true : false;
             }

            if (isOptedIntoString != null && isOptedIntoString.Length > 0)
             {
                 optedInto = isOptedIntoString.ToLower() == true.ToString().ToLower() ? true : false;
            }


			while (true)
            {		
                // The ContentSettings element is matched by local name only, with no namespace
                // check.
                if (reader.IsStartElement() && (reader.LocalName == Constants.ContentSettings))
                {
                    contentSettings = new ContentSettings(reader);
                    // Period and action come from content settings here, so they stay 0 and None
                    // when the element is absent.
                    period = contentSettings.Period;
                    retentionAction = contentSettings.RetentionAction;
                }

             	// Matching the end by local name only means a nested element with the same name as
             	// the container would also end the loop.
             	if (reader.LocalName == localName && reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
				else if (reader.LocalName == localName && reader.IsEmptyElement)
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
        /// The container name follows the archive flags. isArchive wins if both flags are set, and
        /// with neither set the tag is written as a plain Tag.
        /// </summary>
        internal string ToXml()
        {
            string containerName = Constants.Tag;

            if (isArchive)
            {
                containerName = Constants.DefaultRetentionPolicyTag;
            }
            else if (isDefaultArchive)
            {
                containerName = Constants.ArchiveRetentionPolicyTag;
            }

            string xml = "<t:" + containerName;

            if (objectGuid != null)
            {
                xml += " " + Constants.ObjectGuid + " " + "=" + "\"" + Util.EscapeXml(objectGuid) + "\"";
            }

            if (id != null)
            {
                xml += " " + Constants.Id + " " + "=" + "\"" + Util.EscapeXml(id) + "\"";
            }

            if (displayName != null)
            {
                xml += " " + Constants.DisplayName + " " + "=" + "\"" + Util.EscapeXml(displayName) + "\"";
            }

            if (description != null)
            {
                xml += " " + Constants.Description + " " + "=" + "\"" + Util.EscapeXml(description) + "\"";
            }

            // Type and the three boolean flags are always written, with false written explicitly,
            // while string attributes are left out when null.
            xml += " " + Constants.Type + "=" + "\"" + type.ToString() + "\"";

            if (mustDisplayDescription)
            {
               xml += " " + Constants.MustDisplayDescription + "=\"true\"";
            }
            else
            {
               xml += " " + Constants.MustDisplayDescription + "=\"false\"";
            }

            if (isVisible)
            {
               xml += " " + Constants.IsVisible + "=\"true\"";
            }
            else
            {
               xml += " " + Constants.IsVisible + "=\"false\"";
            }

            if (optedInto)
            {
               xml += " " + Constants.OptedInto + "=\"true\"";
            }
            else
            {
               xml += " " + Constants.OptedInto + "=\"false\"";
            }

            xml += ">";

            // Period and RetentionAction are not written directly and reach the output only
            // through contentSettings, so a tag parsed from the element form with no content
            // settings loses them.
            if (contentSettings != null)
            {
                xml += contentSettings.ToXml();
            }

            xml += "</t:" + containerName + ">";

            return xml;
        }     
    }
}
