/*
 * Represents a distribution list item that is read from and written to XML for the server. The
 * internal constructor hands an XmlTextReader to Parse, which walks the item's child elements.
 * Parse fills fields inherited from Item along with this class's own fields and its list of
 * members. Some extended properties with known MAPI tags also fill named fields, and all of them
 * are kept in extendedProperties. ToXml later builds a request fragment by string concatenation
 * from a fixed subset of those fields. Public getters expose the parsed FileAs, ContactSource and
 * Members values.
 */
namespace Independentsoft.Exchange
{
	/// <summary>
	/// Specifies a distribution list.
	/// </summary>
	public class DistributionList : Item
	{
		/// <summary>
		/// Filled only by Parse, and only when the element has non-empty text; otherwise it stays
		/// null.
		/// </summary>
		internal string inferenceClassification;
		/// <summary>
		/// DateTime.MinValue, the default, acts as the "not set" marker that ToXml checks before
		/// writing ArchiveDate.
		/// </summary>
		internal System.DateTime archiveDate;
		/// <summary>
		/// Read from the "Policy" element with the same RetentionTag parser used for retentionTag,
		/// and written back by ToXml under Element.POLICY.
		/// </summary>
		internal RetentionTag policy;
		internal Body normalizedBody;
		internal bool isClutter;
		internal IconIndex replyIconIndex;
		internal string inReplyTo;

		/// <summary>
		/// Has no setter in this class, so it is null unless Parse met a FileAs element; an empty
		/// element gives "" rather than null.
		/// </summary>
		string fileAs;
		/// <summary>
		/// Stays None when the ContactSource element is absent or empty, because Parse only
		/// overwrites it for non-empty text.
		/// </summary>
		ContactSource contactSource = ContactSource.None;
		/// <summary>
		/// Created when the object is built and never reassigned here, so Members never returns
		/// null and Parse can add to it directly.
		/// </summary>
		System.Collections.Generic.IList<DistributionListMember> members = new System.Collections.Generic.List<DistributionListMember>();

		/// <summary>
		/// Initializes a new instance of the DistributionList class.
		/// </summary>
		public DistributionList()
		{

		}

		/// <summary>
		/// Expects the reader to be positioned on the DistributionList start element. After Parse
		/// the reader rests on the closing tag, or on the self-closed start tag.
		/// </summary>
		internal DistributionList(System.Xml.XmlTextReader reader)
		{
			Parse(reader);
		}

		void Parse(System.Xml.XmlTextReader reader)
		{	
			// Consumes sibling elements until the closing or self-closed "DistributionList" element of the
			// types namespace; unknown elements are skipped by the Read at the bottom, so new
			// server fields are ignored rather than rejected.
			while (true)
			{
				if (reader.IsStartElement())
				{
					// Child readers such as ItemId and FolderId get the element name and read
					// their own element, leaving the cursor for the shared end check below.
					if (reader.LocalName == "ItemId" && reader.NamespaceURI == Namespace.TYPES)
					{
						itemId = new ItemId(reader, "ItemId");				
					}
					else if (reader.LocalName == "ParentFolderId" && reader.NamespaceURI == Namespace.TYPES)
					{
						parentId = new FolderId(reader, "ParentFolderId");				
					}
					else if (reader.LocalName == "ItemClass" && reader.NamespaceURI == Namespace.TYPES)
					{
						// ReadString reads the element's text, so an empty element sets itemClass
						// to "" rather than leaving it null.
						itemClass = reader.ReadString();					
					}
					else if (reader.LocalName == "Subject" && reader.NamespaceURI == Namespace.TYPES)
					{
						subject = reader.ReadString();					
					}
					else if (reader.LocalName == "MimeContent" && reader.NamespaceURI == Namespace.TYPES)
					{
						mimeContent = new MimeContent(reader);				
					}
					else if (reader.LocalName == "Sensitivity" && reader.NamespaceURI == Namespace.TYPES)
					{
						string sensitivityText = reader.ReadString();
						// Guarded parses like this keep the inherited default when the text is
						// empty, instead of passing "" to the enum parser.
						if(sensitivityText != null && sensitivityText.Length > 0)
						{
							sensitivity = EnumConverter.ParseSensitivity(sensitivityText);					
						}
					}
					else if (reader.LocalName == "Body" && reader.NamespaceURI == Namespace.TYPES)
					{
						body = new Body(reader);				
					}
					else if (reader.LocalName == "Attachments" && reader.NamespaceURI == Namespace.TYPES)
					{
						// Scans until the Attachments end tag or a self-closed Attachments
						// element. File and item attachments are appended in document order, and
						// any other child element is stepped over.
						while (true)
						{
							if (reader.IsStartElement())
							{
								if (reader.LocalName == "FileAttachment" && reader.NamespaceURI == Namespace.TYPES)
								{
									FileAttachmentInfo attachment = new FileAttachmentInfo(reader);
									attachments.Add(attachment);								
								}
								else if (reader.LocalName == "ItemAttachment" && reader.NamespaceURI == Namespace.TYPES)
								{
									ItemAttachmentInfo attachment = new ItemAttachmentInfo(reader);
									attachments.Add(attachment);								
								}
							}
							// For an empty Attachments element, IsEmptyElement is true on the
							// start tag itself, so the loop exits without reading. The outer loop
							// then sees "Attachments", not "DistributionList", and advances.
							if(reader.LocalName == "Attachments" && reader.NamespaceURI == Namespace.TYPES)
							{
								if (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement)
								{
									break;								
								}
							}
							reader.Read();
						}
					}
					else if (reader.LocalName == "Size" && reader.NamespaceURI == Namespace.TYPES)
					{
						string sizeText = reader.ReadString();
						if(sizeText != null && sizeText.Length > 0)
						{
							// int.Parse throws FormatException on non-numeric text and
							// OverflowException outside the Int32 range; for example, "2048" sets
							// size to 2048.
							size = int.Parse(sizeText);					
						}
					}
					else if (reader.LocalName == "Categories" && reader.NamespaceURI == Namespace.TYPES)
					{
						while (true)
						{
							if (reader.IsStartElement())
							{
								if (reader.LocalName == "String" && reader.NamespaceURI == Namespace.TYPES)
								{
									string category = reader.ReadString();
									categories.Add(category);
								}
							}
							if(reader.LocalName == "Categories" && reader.NamespaceURI == Namespace.TYPES)
							{
								if (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement)
								{
									break;
								}
							}
							reader.Read();
						}
					}
					else if (reader.LocalName == "Importance" && reader.NamespaceURI == Namespace.TYPES)
					{
						string importanceText = reader.ReadString();
						if(importanceText != null && importanceText.Length > 0)
						{
							importance = EnumConverter.ParseImportance(importanceText);					
						}
					}
					else if (reader.LocalName == "DateTimeCreated" && reader.NamespaceURI == Namespace.TYPES)
					{
						string valueText = reader.ReadString();
						// Dates are passed to the parser even when empty, unlike the guarded
						// fields, so empty-text handling rests with Util.ParseDateTime.
						createdTime = Util.ParseDateTime(valueText);
					}
					else if (reader.LocalName == "HasAttachments" && reader.NamespaceURI == Namespace.TYPES)
					{
						string hasAttachmentsText = reader.ReadString();
						if(hasAttachmentsText != null && hasAttachmentsText.Length > 0)
						{
							// bool.Parse accepts only "true" or "false", ignoring case and
							// surrounding white space; text such as "1" throws FormatException.
							hasAttachments = bool.Parse(hasAttachmentsText);					
						}
					}
					else if (reader.LocalName == "Culture" && reader.NamespaceURI == Namespace.TYPES)
					{
						culture = reader.ReadString();
					}
					else if (reader.LocalName == "ReminderDueBy" && reader.NamespaceURI == Namespace.TYPES)
					{
						string valueText = reader.ReadString();
						reminderDueBy = Util.ParseDateTime(valueText);
					}
					else if (reader.LocalName == "ReminderIsSet" && reader.NamespaceURI == Namespace.TYPES)
					{
						string reminderIsSetText = reader.ReadString();
						if(reminderIsSetText != null && reminderIsSetText.Length > 0)
						{
							reminderIsSet = bool.Parse(reminderIsSetText);
						}
					}
					else if (reader.LocalName == "ReminderMinutesBeforeStart" && reader.NamespaceURI == Namespace.TYPES)
					{
						string reminderMinutesText = reader.ReadString();
						if(reminderMinutesText != null && reminderMinutesText.Length > 0)
						{
							reminderMinutesBeforeStart = int.Parse(reminderMinutesText);
						}
					}
					else if (reader.LocalName == "FileAs" && reader.NamespaceURI == Namespace.TYPES)
					{
						fileAs = reader.ReadString();					
					}
					else if (reader.LocalName == "ContactSource" && reader.NamespaceURI == Namespace.TYPES)
					{
						string contactSourceText = reader.ReadString();
						if(contactSourceText != null && contactSourceText.Length > 0)
						{
							contactSource = EnumUtil.ParseContactSource(contactSourceText);					
						}
					}
					else if (reader.LocalName == "Members" && reader.NamespaceURI == Namespace.TYPES)
					{
						// Uses the same loop shape as Attachments: each Member child becomes one
						// DistributionListMember, kept in document order, and duplicates are not
						// merged.
						while (true)
						{
							if (reader.IsStartElement())
							{
								if (reader.LocalName == "Member" && reader.NamespaceURI == Namespace.TYPES)
								{
									DistributionListMember contact = new DistributionListMember(reader);
									members.Add(contact);								
								}
							}
							if(reader.LocalName == "Members" && reader.NamespaceURI == Namespace.TYPES)
							{
								if (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement)
								{
									break;								
								}
							}
							reader.Read();
						}
					}
					else if (reader.LocalName == "IsAssociated" && reader.NamespaceURI == Namespace.TYPES)
					{
						string isAssociatedText = reader.ReadString();
						if(isAssociatedText != null && isAssociatedText.Length > 0)
						{
							isAssociated = bool.Parse(isAssociatedText);
						}
					}
					else if (reader.LocalName == "WebClientReadFormQueryString" && reader.NamespaceURI == Namespace.TYPES)
					{
						webClientReadFormQueryString = reader.ReadString();
					}
					else if (reader.LocalName == "WebClientEditFormQueryString" && reader.NamespaceURI == Namespace.TYPES)
					{
						webClientEditFormQueryString = reader.ReadString();
					}
					else if (reader.LocalName == "ConversationId" && reader.NamespaceURI == Namespace.TYPES)
					{
						conversationId = new ItemId(reader, "ConversationId");
					}
					else if (reader.LocalName == "InReplyTo" && reader.NamespaceURI == Namespace.TYPES)
					{
						inReplyTo = reader.ReadString();
					}
					else if (reader.LocalName == "UniqueBody" && reader.NamespaceURI == Namespace.TYPES)
					{
						uniqueBody = new Body(reader, "UniqueBody");
					}
					else if (reader.LocalName == "EffectiveRights" && reader.NamespaceURI == Namespace.TYPES)
					{
						effectiveRights = new EffectiveRights(reader);				
					}
					else if (reader.LocalName == "LastModifiedName" && reader.NamespaceURI == Namespace.TYPES)
					{
						lastModifierName = reader.ReadString();					
					}
					else if (reader.LocalName == "LastModifiedTime" && reader.NamespaceURI == Namespace.TYPES)
					{
						string valueText = reader.ReadString();
						lastModifiedTime = Util.ParseDateTime(valueText);
					}
					else if (reader.LocalName == "Flag" && reader.NamespaceURI == Namespace.TYPES)
					{
						flag = new Flag(reader);
					}
					else if (reader.LocalName == "InstanceKey" && reader.NamespaceURI == Namespace.TYPES)
					{
						instanceKey = reader.ReadString();
					}
					else if (reader.LocalName == "RetentionTag" && reader.NamespaceURI == Namespace.TYPES)
					{
						retentionTag = new RetentionTag(reader);				
					}
					else if (reader.LocalName == "Policy" && reader.NamespaceURI == Namespace.TYPES)
					{
						policy = new RetentionTag(reader);				
					}
					else if (reader.LocalName == "ArchiveDate" && reader.NamespaceURI == Namespace.TYPES)
					{
						string valueText = reader.ReadString();
						archiveDate = Util.ParseDateTime(valueText);
					}
					else if (reader.LocalName == "Preview" && reader.NamespaceURI == Namespace.TYPES)
					{
						preview = reader.ReadString();
					}
					else if (reader.LocalName == "IconIndex" && reader.NamespaceURI == Namespace.TYPES)
					{
						string iconIndexText = reader.ReadString();
						if(iconIndexText != null && iconIndexText.Length > 0)
						{
							iconIndex = ExchangeEnumStrings.ParseIconIndex(iconIndexText);
						}
					}
					else if (reader.LocalName == "ReplyIconIndex" && reader.NamespaceURI == Namespace.TYPES)
					{
						string replyIconIndexText = reader.ReadString();
						if(replyIconIndexText != null && replyIconIndexText.Length > 0)
						{
							replyIconIndex = ExchangeEnumStrings.ParseIconIndex(replyIconIndexText);
						}
					}
					else if (reader.LocalName == "IsClutter" && reader.NamespaceURI == Namespace.TYPES)
					{
						string isClutterText = reader.ReadString();
						if(isClutterText != null && isClutterText.Length > 0)
						{
							isClutter = bool.Parse(isClutterText);
						}
					}
					else if (reader.LocalName == "HasBlockedImages" && reader.NamespaceURI == Namespace.TYPES)
					{
						string hasBlockedImagesText = reader.ReadString();
						if(hasBlockedImagesText != null && hasBlockedImagesText.Length > 0)
						{
							hasBlockedImages = bool.Parse(hasBlockedImagesText);
						}
					}
					else if (reader.LocalName == "NormalizedBody" && reader.NamespaceURI == Namespace.TYPES)
					{
						normalizedBody = new Body(reader, "NormalizedBody");
					}
					else if (reader.LocalName == "InferenceClassification" && reader.NamespaceURI == Namespace.TYPES)
					{
						string inferenceClassificationText = reader.ReadString();
						if(inferenceClassificationText != null && inferenceClassificationText.Length > 0)
						{
							inferenceClassification = inferenceClassificationText;
						}
					}
					else if (reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == Namespace.TYPES)
					{
						// The property is always added to extendedProperties at the end of this
						// branch. A PropertyTag path matching both Tag and Type of a known tag
						// also copies the value into a named field.
						ExtendedProperty property = new ExtendedProperty(reader);
						if(property.PropertyPath is PropertyTag)
						{
							PropertyTag propertyTag = (PropertyTag)property.PropertyPath;

							if (propertyTag.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag && propertyTag.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type) 
							{
								displayName = property.Value; 
							}
							else if (propertyTag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && propertyTag.Type == MapiPropertyTag.PR_ENTRYID.Type) 
							{
								storeEntryId = property.Value; 
							}
							else if (propertyTag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && propertyTag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type) 
							{
								searchKey = property.Value; 
							}
							else if (propertyTag.Tag == MapiPropertyTag.PR_HTML.Tag && propertyTag.Type == MapiPropertyTag.PR_HTML.Type) 
							{
								// Depends on element order: a Body of type Html that was parsed
								// before this property wins. If Body comes later or is plain text,
								// the property's own value is decoded instead.
								if(body != null && body.Type == BodyType.Html)
								{
									bodyHtmlText = body.Text;
								}
								else
								{
									string value = property.Value; 
									if(value != null && value.Length > 0)
									{            					
										// The value is base64 text decoded to bytes, then read as
										// UTF-8; a 4-character value without padding gives 3
										// bytes. Invalid base64 makes FromBase64String throw
										// FormatException.
										byte[] encodedBytes = System.Convert.FromBase64String(value);
										bodyHtmlText = System.Text.Encoding.UTF8.GetString(encodedBytes, 0, encodedBytes.Length);										
									}
								}
							}
							else if (propertyTag.Tag == MapiPropertyTag.PR_BODY.Tag && propertyTag.Type == MapiPropertyTag.PR_BODY.Type) 
							{
								// Fills textBody, which is kept apart from the body field set by
								// the Body element.
								textBody = new Body(property.Value); 
							}
							else if (propertyTag.Tag == MapiPropertyTag.PR_COMMENT.Tag && propertyTag.Type == MapiPropertyTag.PR_COMMENT.Type) 
							{
								comment = property.Value; 
							}
						}

						extendedProperties.Add(property);		
					}
				}

				// This end check runs after every branch, so a nested reader that stops on its own
				// end tag leaves the cursor where this test still sees the outer "DistributionList" only when
				// it is truly reached.
				if(reader.LocalName == "DistributionList" && reader.NamespaceURI == Namespace.TYPES)
				{
					if (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;					
					}
				}

				reader.Read();
			}		
		}

		/// <summary>
		/// Only item class, subject, body, categories, importance, display name, comment, extended
		/// properties, members, flag, retention tag, policy and archive date are written, in this
		/// fixed order. FileAs, ContactSource and ids are not written.
		/// </summary>
		internal override string ToXml()
		{
			string xml = Element.STARTITEM;

			if(itemClass != null)
			{
				xml += Element.STARTITEMCLASS + Util.EscapeXml(itemClass) + Element.ENDITEMCLASS;
			}

			if(subject != null)
			{
				xml += Element.STARTSUBJECT + Util.EscapeXml(subject) + Element.ENDSUBJECT;
			}

			if(body != null)
			{
				xml += body.ToXml();				
			}

			if(categories.Count > 0)
			{
				xml += Element.STARTCATEGORIES;

				for(int i = 0; i < categories.Count; i++)
				{
					// Null categories are skipped, but the wrapper is still written when Count is
					// above zero, so a list holding only nulls yields an empty categories element.
					if(categories[i] != null)
					{
						xml += Element.STARTSTRING + Util.EscapeXml(categories[i]) + Element.ENDSTRING;
					}
				}

				xml += Element.ENDCATEGORIES;
			}

			// Importance.None means unset, so the element is left out.
			if(importance != Importance.None)
			{
				xml += Element.STARTIMPORTANCE + EnumConverter.FormatImportance(importance) + Element.ENDIMPORTANCE;
			}

			// The display name and comment are not written as plain elements but as
			// PR_DISPLAY_NAME and PR_COMMENT extended properties.
			if(displayName != null)
			{
				ExtendedProperty displayNameProperty = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
				xml += displayNameProperty.ToString();
			}

			if(comment != null)
			{
				ExtendedProperty commentProperty = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
				xml += commentProperty.ToString();
			}

			// Every stored extended property follows, in list order, including any that Parse
			// kept.
			for(int i = 0; i < extendedProperties.Count; i++)
			{
				xml += extendedProperties[i].ToString();
			}

			// The wrapper is written only when there is at least one member; null entries are
			// skipped inside it.
			if(members != null && members.Count > 0)
			{
				xml += Element.STARTMEMBER;

				for(int i = 0; i < members.Count; i++)
				{
					if(members[i] != null)
					{
						xml += members[i].ToXml();						
					}
				}

				xml += Element.ENDMEMBER;
			}

			if(flag != null)
			{
				xml += flag.ToXml();        		
			}

			if(retentionTag != null)
			{
				xml += retentionTag.ToXml(Element.RETENTIONTAG);				
			}

			if(policy != null)
			{
				xml += policy.ToXml(Element.POLICY);				
			}

			// A value other than MinValue is converted to UTC and formatted with the invariant
			// culture. For example, a Local 10:00 on a UTC+2 machine is written as 08:00, and an
			// Unspecified value is treated as local.
			if(archiveDate != System.DateTime.MinValue)
			{
				xml += Element.STARTARCHIVEDATE + archiveDate.ToUniversalTime().ToString(Constants.DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture) + Element.ENDARCHIVEDATE;				
			}

			xml += Element.ENDITEM;

			return xml;
		}

		///<summary>
		/// Returns a String that represents the current DistributionList.
		///</summary>
		///<returns> A String that represents the current DistributionList
		///</returns>
		public override string ToString()
		{
			// A non-null subject is returned even when it is empty; only a null subject falls back
			// to the base text.
			if(subject != null)
			{
				return subject;
			}

			return base.ToString();
		}

		/// <summary>
		/// Gets the name of the contact that will be stored in the File As field.
		/// </summary>
		public string FileAs
		{
			// Set only by Parse, so this is null on an instance built with the public constructor.
			get
			{
				return fileAs;
			}
		}

		/// <summary>
		/// Gets the source of the contact. This value is read-only.
		/// </summary>
		public ContactSource ContactSource
		{
			// Returns None on an instance built with the public constructor, or when the element
			// was missing or empty.
			get
			{
				return contactSource;
			}
		}

		/// <summary>
		/// Gets the members of the distribution list.
		/// </summary>
		public System.Collections.Generic.IList<DistributionListMember> Members
		{
			// Returns the live list rather than a copy, so members a caller adds or removes are
			// the ones ToXml writes.
			get
			{
				return members;
			}
		}
	}
}
