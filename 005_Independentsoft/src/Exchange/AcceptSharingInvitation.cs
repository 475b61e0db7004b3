/*
 * Represents an accepted sharing invitation that is read from, and written back as, a
 * SharingInvitation element in the Exchange types namespace. The internal reader constructor
 * passes an XmlTextReader positioned inside that element to Load. Load walks the reader node by
 * node, fills the item's fields from each child element it recognises, and stops at the closing
 * SharingInvitation tag. ToStringXml works in the other direction: it joins a fixed-order subset
 * of the same fields into a t:-prefixed fragment. Fields that Load parses but ToStringXml does not
 * emit, such as Size, Attachments or IsDraft, are dropped on a round trip.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace Independentsoft.Exchange
{
	public class AcceptSharingInvitation : ResponseItem
	{
		/// <summary>
		/// Leaves all fields at their defaults, so the serialised form carries only the values
		/// assigned afterwards.
		/// </summary>
		public AcceptSharingInvitation()
		{
		}
		
		/// <summary>
		/// ToStringXml writes the given id as the ReferenceItemId element; passing null just leaves
		/// that element out.
		/// </summary>
		public AcceptSharingInvitation(ItemId referenceItemId)
		{
			this.referenceItemId = referenceItemId;
		}

		/// <summary>
		/// The reader must already be inside a SharingInvitation element; Load leaves it on that
		/// element's closing node rather than past it.
		/// </summary>
		internal AcceptSharingInvitation(XmlTextReader reader)
		{
			Load(reader);
		}	

		private void Load(XmlTextReader reader)
		{
            // Each pass examines the current node. IsStartElement first skips whitespace and other
            // non-content nodes through MoveToContent, so only element starts in the types
            // namespace can match. Unrecognised elements fall through every branch, and the Read
            // at the bottom steps over them and their children one node at a time.
            while (true)
			{		
				if(reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					itemId = new ItemId(reader, "ItemId");					 
				}
				else if(reader.IsStartElement() && reader.LocalName == "ParentFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					parentFolderId = new FolderId(reader, "ParentFolderId");					    
				}
				else if(reader.IsStartElement() && reader.LocalName == "ItemClass" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// ReadString gives the element's text, so an element with no text sets
					// itemClass to an empty string rather than null.
					itemClass = reader.ReadString();					    
				}
				else if(reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					subject = reader.ReadString();					    
				}
				else if(reader.IsStartElement() && reader.LocalName == "MimeContent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					mimeContent = new MimeContent(reader.ReadString());					    
				}
				else if(reader.IsStartElement() && reader.LocalName == "Sensitivity" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// A blank value is skipped, so sensitivity keeps its earlier value instead of
					// being parsed from an empty string.
					string val = reader.ReadString();
					if(val != null && val.Length > 0)
					{
						sensitivity = Utils.ParseSensitivity(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "Body" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					body = new Body(reader);					    
				}
				else if(reader.IsStartElement() && reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Attachment entries go into the shared attachments list in document order.
					// The inner loop runs until the Attachments end tag, or stops at once on a
					// self-closing Attachments element, which therefore adds nothing.
					while(true)
					{							
						if(reader.IsStartElement() && reader.LocalName == "FileAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{					
							// FileAttachment and ItemAttachment children become different info
							// types but are stored in the same list.
							FileAttachmentInfo fileAttachment = new FileAttachmentInfo(reader);
							attachments.Add(fileAttachment);							
						}
						else if(reader.IsStartElement() && reader.LocalName == "ItemAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{					
							ItemAttachmentInfo item = new ItemAttachmentInfo(reader);
							attachments.Add(item);							
						}

						// This check runs on the node left behind by an attachment parse as well
						// as on plain nodes, so the loop can end directly after the last child.
						if(reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
						{
							break;
						}

						reader.Read();
					}
				}	
				else if(reader.IsStartElement() && reader.LocalName == "Size" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					if(val != null && val.Length > 0)
					{
						// Int32.Parse throws FormatException for non-numeric text and
						// OverflowException for values above 2147483647, and either one aborts the
						// whole Load.
						size = Int32.Parse(val);
					}
				}				
				else if(reader.IsStartElement() && reader.LocalName == "Categories" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Uses the same walk as Attachments: String children are collected until the
					// Categories end tag or a self-closing Categories element.
					while(true)
					{							
						if(reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							string category = reader.ReadString();
							// Duplicate strings are kept, because each String child adds its own
							// entry.
							categories.Add(category);
						}	

						if(reader.LocalName == "Categories" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
						{
							break;
						}

						reader.Read();
					}
				}				
				else if(reader.IsStartElement() && reader.LocalName == "Importance" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					if(val != null && val.Length > 0)
					{
						importance = Utils.ParseImportance(val);
					}
				}		
                else if(reader.IsStartElement() && reader.LocalName == "DateTimeSent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					// The sent date goes to Utils.ParseDate without the blank check applied to the
					// numeric and boolean fields, so empty text reaches that method.
					dateTimeSent = Utils.ParseDate(val);
				}				
				else if(reader.IsStartElement() && reader.LocalName == "IsSubmitted" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					if(val != null && val.Length > 0)
					{
						// Boolean.Parse accepts only true or false, ignoring case and surrounding
						// whitespace; text such as 1 throws FormatException.
						isSubmitted = Boolean.Parse(val);
					}
				}	
				else if(reader.IsStartElement() && reader.LocalName == "InReplyTo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					inReplyTo = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "DateTimeCreated" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					dateTimeCreated = Utils.ParseDate(val);
				}
				else if(reader.IsStartElement() && reader.LocalName == "IsDraft" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					if(val != null && val.Length > 0)
					{
						isDraft = Boolean.Parse(val);
					}
				}				
				else if(reader.IsStartElement() && reader.LocalName == "ReminderMinutesBeforeStart" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					if(val != null && val.Length > 0)
					{					
						// Follows the same rules as Size: blank text is skipped and non-numeric
						// text throws.
						reminderMinutesBeforeStart = int.Parse(val);
					}
				}		
				else if(reader.IsStartElement() && reader.LocalName == "ReferenceItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Restores the id that ToStringXml writes as ReferenceItemId, so this is one
					// of the values that survives a round trip.
					referenceItemId = new ItemId(reader, "ReferenceItemId");					    
				}
                else if (reader.IsStartElement() && reader.LocalName == "IsAssociated" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {
                        isAssociated = Boolean.Parse(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "WebClientReadFormQueryString" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					webClientReadFormQueryString = reader.ReadString();					    
				}
				else if(reader.IsStartElement() && reader.LocalName == "WebClientEditFormQueryString" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					webClientEditFormQueryString = reader.ReadString();					    
				}
				else if(reader.IsStartElement() && reader.LocalName == "ConversationId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// The conversation id reuses the ItemId type and is told its own element name.
					conversationId = new ItemId(reader, "ConversationId");					    
				}
                else if (reader.IsStartElement() && reader.LocalName == "ConversationTopic" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    conversationTopic = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "UniqueBody" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // UniqueBody and NormalizedBody reuse Body with an explicit element name,
                    // while the plain Body branch uses the single-argument constructor.
                    uniqueBody = new Body(reader, "UniqueBody");
                }                
                else if (reader.IsStartElement() && reader.LocalName == "EffectiveRights" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    effectiveRights = new EffectiveRights(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "LastModifiedName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    lastModifiedName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "LastModifiedTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string val = reader.ReadString();
                    // Like DateTimeSent and DateTimeCreated, this is parsed without a blank check.
                    lastModifiedTime = Utils.ParseDate(val);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Flag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    flag = new Flag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "SentRepresentingName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    sentRepresentingName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ArchiveTag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // ArchiveTag and PolicyTag share the RetentionTag type; the element name alone
                    // decides which field is filled.
                    archiveTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "PolicyTag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    policyTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "RetentionDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // The retention date read here is what ToStringXml later compares with
                    // DateTime.MinValue to decide whether to write it.
                    retentionDate = Utils.ParseDate(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == "Culture" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    culture = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "StartTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {
                        // Unlike the sent, created and modified dates, start and end times are
                        // parsed only when the text is non-blank.
                        startTime = Utils.ParseDate(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "EndTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {
                        endTime = Utils.ParseDate(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsOutOfDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {
                        isOutOfDate = Boolean.Parse(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "HasBeenProcessed" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {
                        hasBeenProcessed = Boolean.Parse(val);
                    }
                }
				else if(reader.IsStartElement() && reader.LocalName == "NormalizedBody" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					normalizedBody = new Body(reader, "NormalizedBody");					    
				}
                else if (reader.IsStartElement() && reader.LocalName == "ResponseType" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {
                        responseType = Utils.ParseResponseType(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Every ExtendedProperty is added to extendedProperties whatever its tag. The
                    // checks below also copy selected MAPI values into dedicated fields.
                    ExtendedProperty extendedProperty = new ExtendedProperty(reader);

                    // Only properties addressed by a tag are matched here; properties with any
                    // other path kind go straight to the list.
                    if (extendedProperty.PropertyPath is PropertyTag)
                    {
                        PropertyTag tag = (PropertyTag)extendedProperty.PropertyPath;

                        // A match requires both the tag number and the property type to equal
                        // those of the PR_ constant.
                        if (tag.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag && tag.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type)
                        {
                            displayName = extendedProperty.Value;
                        }
                        else if (tag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && tag.Type == MapiPropertyTag.PR_ENTRYID.Type)
                        {
                            entryId = extendedProperty.Value;
                        }
                        else if (tag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && tag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
                        {
                            searchKey = extendedProperty.Value;
                        }
                        else if (tag.Tag == MapiPropertyTag.PR_HTML.Tag && tag.Type == MapiPropertyTag.PR_HTML.Type)
                        {
                            // When a Body of type Html has already been read, its text becomes the
                            // HTML body. This makes the result depend on Body appearing before
                            // this property in the stream. Otherwise the property value is treated
                            // as Base64 and decoded to UTF-8 text.
                            if (body != null && body.Type == BodyType.Html)
                            {
                                bodyHTML = body.Text;
                            }
                            else
                            {
                                string binaryValue = extendedProperty.Value;

                                if (binaryValue != null && binaryValue.Length > 0)
                                {
                                    // FromBase64String throws FormatException on text that is not
                                    // valid Base64, which ends the load.
                                    byte[] bytes = System.Convert.FromBase64String(binaryValue);

                                    bodyHTML = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                                }
                            }
                        }
                        else if (tag.Tag == MapiPropertyTag.PR_BODY.Tag && tag.Type == MapiPropertyTag.PR_BODY.Type)
                        {
                            bodyText = extendedProperty.Value;
                        }
                        else if (tag.Tag == MapiPropertyTag.PR_COMMENT.Tag && tag.Type == MapiPropertyTag.PR_COMMENT.Type)
                        {
                            comment = extendedProperty.Value;
                        }
                    }

                    extendedProperties.Add(extendedProperty);
                }

				// The loop ends on the closing SharingInvitation tag, or at once if the element is
				// self-closing, and leaves the reader on that node.
				if(reader.LocalName == "SharingInvitation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
				{
					break;
				}

				// Advances one node so the next pass sees whatever follows the current node.
				reader.Read();
			}		    
		}

		/// <summary>
		/// Builds the fragment by string concatenation in a fixed order: ItemClass, Subject,
		/// Sensitivity, Body, Categories, Importance, the display-name and comment properties,
		/// ReferenceItemId, the stored extended properties, Flag, the two retention tags and
		/// RetentionDate. Each part is written only when it is set.
		/// </summary>
		internal override string ToStringXml()
		{
			string text = "<t:SharingInvitation>";

			if (itemClass != null)
			{
				// Free text passes through Utils.EncodeXmlValue before it is placed inside the
				// element.
				text = text + "<t:ItemClass>" + Utils.EncodeXmlValue(itemClass) + "</t:ItemClass>";
			}

			if (subject != null)
			{
				text = text + "<t:Subject>" + Utils.EncodeXmlValue(subject) + "</t:Subject>";
			}

			// None serves as the unset marker, so Sensitivity.None itself is never written.
			if (sensitivity != Sensitivity.None)
			{
				text = text + "<t:Sensitivity>" + Utils.GetSensitivityText(sensitivity) + "</t:Sensitivity>";
			}

			if (body != null)
			{
				// Body produces its own complete element through ToString.
				text = text + body.ToString();
			}

			// An empty list writes no Categories element. Null entries are skipped, so a list
			// holding only nulls yields an empty Categories element with no String children.
			if (categories.Count > 0)
			{
				text = text + "<t:Categories>";

				for (int i = 0; i < categories.Count; i++)
				{
					if (categories[i] != null)
					{
						text = text + "<t:String>" + Utils.EncodeXmlValue(categories[i]) + "</t:String>";
					}
				}

				text = text + "</t:Categories>";
			}

			if (importance != Importance.None)
			{
				text = text + "<t:Importance>" + Utils.GetImportanceText(importance) + "</t:Importance>";
			}

			if (displayName != null)
			{
				// The display name is sent as a MAPI extended property, not as an element of its
				// own.
				ExtendedProperty property = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);

				text = text + property.ToString();
			}


			if (comment != null)
			{
				// The comment is written the same way, under the PR_COMMENT tag.
				ExtendedProperty property = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
				text = text + property.ToString();
			}

			if (referenceItemId != null)
			{
				text = text + referenceItemId.ToString("ReferenceItemId");
			}


			// Each stored property is appended through its string conversion, including any that
			// Load collected.
			for (int i = 0; i < extendedProperties.Count; i++)
			{
				text = text + extendedProperties[i];
			}

			if (flag != null)
			{
				// Flag writes its own element through ToStringXml.
				text = text + flag.ToStringXml();
			}			

			if (archiveTag != null)
			{
				text = text + archiveTag.ToString("ArchiveTag");
			}

			if (policyTag != null)
			{
				text = text + policyTag.ToString("PolicyTag");
			}

			// DateTime.MinValue marks an unset retention date, so only later values are written.
			if (retentionDate.CompareTo(DateTime.MinValue) > 0)
			{
				// The value is converted to UTC and formatted with the invariant-culture sortable
				// pattern: year-month-day, a T, then hours, minutes and seconds, with no offset
				// suffix.
				text = text + "<t:RetentionDate>" + retentionDate.ToUniversalTime().ToString("s", System.Globalization.CultureInfo.InvariantCulture) + "</t:RetentionDate>";
			}			

			text = text + "</t:SharingInvitation>";

			return text;
		}
	}
}
