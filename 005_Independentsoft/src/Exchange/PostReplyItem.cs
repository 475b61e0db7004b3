/*
 * Turns a post-reply item to and from the XML form used by the Exchange messages namespace. The
 * reader constructor hands its reader to Parse, which walks forward node by node and fills the
 * item's fields from child elements until it reaches the closing or empty PostReplyItem element.
 * ToXml goes the other way: it writes only the fields that hold a value, in a fixed order, wrapped
 * in the messages and PostReplyItem tags. NewBody is declared here and is written through
 * Body.ToNewBodyXml. The other fields this code reads and writes are not declared in this class.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents postreply item.
	/// </summary>
	public class PostReplyItem : ResponseItem
	{
		/// <summary>
		/// Holds the text the reply adds. Parse fills it from a NewBodyContent element, and ToXml
		/// writes it after the reference item id when it is not null.
		/// </summary>
		private Body									newBody;

		/// <summary>
		/// Constructor.
		/// </summary>
		public PostReplyItem()
        {
          
        }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="referenceItemId">The exchange identifier for the item that the response is relative to.</param>
		public PostReplyItem(ItemId referenceItemId)
        {
			// ToXml writes this id as the ReferenceItemId element, so a reply built with this
			// constructor carries the id of the item it answers.
			this.referenceItemId						= referenceItemId;
        }

		/// <summary>
		/// The reader may sit on the PostReplyItem start element or before it. Parse moves it
		/// forward until the matching end element, an empty PostReplyItem element, or the end of
		/// input.
		/// </summary>
		internal PostReplyItem(XmlTextReader reader)
		{
			// All state comes from the stream. A field whose element is missing keeps its default
			// value.
			Parse(reader);
		}

		/// <summary>
		/// Each pass of the do-while loop tests the current node against the known element names
		/// and then calls Read once. A repeated scalar element overwrites the earlier value, while
		/// categories, attachments and extended properties add to their lists.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			do
			{
				// Only start elements are matched, and every name must also be in the messages
				// namespace. End elements, text and unknown elements fall through to the end check
				// and the Read call.
				if (reader.IsStartElement())
				{
					if (reader.LocalName == Constants.ItemId && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						itemId = new ItemId(reader, Constants.ItemId);
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.ParentFolderId && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						parentFolderId = new FolderId(reader, Constants.ParentFolderId);
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.ItemClass && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						itemClass = reader.ReadString();
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.Subject && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						subject = reader.ReadString();
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.MimeContent && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						mimeContent = new MimeContent(reader.ReadString());
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.Sensitivity && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						// An empty element leaves sensitivity at its default instead of passing an
						// empty string to the enum parser. The same guard is used for every enum,
						// bool and int value below.
						string value = reader.ReadString();

						if (value != null && value.Length > 0)
						{
							sensitivity = EnumUtil.ParseSensitivity(value);
						}
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.Body && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						body = new Body(reader);
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.Attachments && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						// Walks the inside of the Attachments element. Each FileAttachment or
						// ItemAttachment child is parsed by its own constructor and added in
						// document order. The loop stops on the Attachments end tag or at once on
						// an empty Attachments element, which leaves the list as it was.
						while (true)
						{
							if (reader.IsStartElement() && reader.LocalName == Constants.FileAttachment && reader.NamespaceURI == Constants.MessagesNamespace)
							{
								FileAttachmentInfo fileAttachmentInfo = new FileAttachmentInfo(reader);
								attachments.Add(fileAttachmentInfo);
							}
                            else if (reader.IsStartElement() && reader.LocalName == Constants.ItemAttachment && reader.NamespaceURI == Constants.MessagesNamespace)
							{
								ItemAttachmentInfo itemAttachmentInfo = new ItemAttachmentInfo(reader);
								attachments.Add(itemAttachmentInfo);
							}

                            // This check runs after any child parser has returned, so it sees
                            // where that parser left the reader before Read advances.
                            if (reader.LocalName == Constants.Attachments && reader.NamespaceURI == Constants.MessagesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
							{
								break;
							}
							reader.Read();
						}
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.Size && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						string value = reader.ReadString();

						if (value != null && value.Length > 0)
						{
							// int.Parse throws FormatException on text that is not a whole number,
							// so a bad Size value stops the whole parse.
							size = int.Parse(value);
						}
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.Categories && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						// Collects each String child as one category, in document order, until the
						// Categories end tag or an empty Categories element.
						while (true)
						{
							if (reader.IsStartElement() && reader.LocalName == Constants.String && reader.NamespaceURI == Constants.MessagesNamespace)
							{
								string category = reader.ReadString();
								categories.Add(category);
							}

                            if (reader.LocalName == Constants.Categories && reader.NamespaceURI == Constants.MessagesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
							{
								break;
							}
							reader.Read();
						}
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.Importance && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						string value = reader.ReadString();

						if (value != null && value.Length > 0)
						{
							importance = EnumUtil.ParseImportance(value);
						}
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.DateTimeReceived && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						string value = reader.ReadString();
						dateTimeReceived = ParseEncoding.ParseDateTime(value);
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.IsSubmitted && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						string value = reader.ReadString();

						if (value != null && value.Length > 0)
						{
							// bool.Parse accepts only "true" or "false" in any letter case. A
							// value such as "1" throws FormatException.
							isSubmitted = bool.Parse(value);
						}
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.InReplyTo && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						inReplyTo = reader.ReadString();
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.ReminderDueBy && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						string value = reader.ReadString();
						reminderDueBy = ParseEncoding.ParseDateTime(value);
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.ReminderIsSet && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						string value = reader.ReadString();

						if (value != null && value.Length > 0)
						{
							reminderIsSet = bool.Parse(value);
						}
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.ReminderMinutesBeforeStart && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						string value = reader.ReadString();

						if (value != null && value.Length > 0)
						{
							reminderMinutesBeforeStart = int.Parse(value);
						}
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.NewBodyContent && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						// The body parser is given the NewBodyContent name, which separates this
						// element from the ordinary Body element parsed into body.
						newBody = new Body(reader, Constants.NewBodyContent);
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.ReferenceItemId && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						referenceItemId = new ItemId(reader, Constants.ReferenceItemId);
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.IsAssociated && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						string value = reader.ReadString();

						if (value != null && value.Length > 0)
						{
							isAssociated = bool.Parse(value);
						}
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.WebClientReadFormQueryString && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						webClientReadFormQueryString = reader.ReadString();
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.WebClientEditFormQueryString && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						webClientEditFormQueryString = reader.ReadString();
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.ConversationId && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						conversationId = new ItemId(reader, Constants.ConversationId);
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.Culture && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						culture = reader.ReadString();
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.UniqueBody && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						uniqueBody = new Body(reader, Constants.UniqueBody);
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.EffectiveRights && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						effectiveRights = new EffectiveRights(reader);
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.LastModifiedName && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						lastModifiedName = reader.ReadString();
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.LastModifiedTime && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						string value = reader.ReadString();
						lastModifiedTime = ParseEncoding.ParseDateTime(value);
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.Flag && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						flag = new Flag(reader);
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.StoreEntryId && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						storeEntryId = reader.ReadString();
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.PolicyTag && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						policyTag = new RetentionTag(reader);
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.ArchiveTag && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						archiveTag = new RetentionTag(reader);
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.RetentionDate && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						string value = reader.ReadString();
						retentionDate = ParseEncoding.ParseDateTime(value);
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.Preview && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						preview = reader.ReadString();
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.BlockStatus && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						string value = reader.ReadString();

						if (value != null && value.Length > 0)
						{
							blockStatus = EnumUtil.ParseBlockStatus(value);
						}
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.PredictedBlockStatus && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						string value = reader.ReadString();

						if (value != null && value.Length > 0)
						{
							predictedBlockStatus = EnumUtil.ParseBlockStatus(value);
						}
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.IsClutter && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						string value = reader.ReadString();

						if (value != null && value.Length > 0)
						{
							isClutter = bool.Parse(value);
						}
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.HasBlockedImages && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						string value = reader.ReadString();

						if (value != null && value.Length > 0)
						{
							hasBlockedImages = bool.Parse(value);
						}
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.TextBody && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						textBody = new Body(reader, Constants.TextBody);
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.IconIndex && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						string value = reader.ReadString();

						if (value != null && value.Length > 0)
						{
							iconIndex = EnumUtil.ParseIconIndex(value);
						}
					}
                    else if (reader.IsStartElement() && reader.LocalName == Constants.ExtendedProperty && reader.NamespaceURI == Constants.MessagesNamespace)
					{
						// The whole ExtendedProperty element is parsed first. If its path is a
						// PropertyTag, both tag and type are compared with known MAPI tags to fill
						// a convenience field.
						ExtendedProperty extendedProperty = new ExtendedProperty(reader);

						if (extendedProperty.PropertyPath is PropertyTag)
                        {
							PropertyTag tag = (PropertyTag)extendedProperty.PropertyPath;

							// Both tag and type must match. A property with the display-name tag
							// but a different type sets no field and is only kept in the list.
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
								// The result depends on element order. If a Body of type Html was
								// parsed before this property, its text is used. Otherwise the
								// property value is read as base64 and decoded as UTF-8, so the
								// value "aGk=" gives the bytes 0x68 0x69 and the text "hi".
								if (body != null && body.Type == BodyType.Html)
                                {
									htmlBody = body.Text;
                                }
                                else
                                {								
									string bytesString = extendedProperty.Value;

									if (bytesString != null && bytesString.Length > 0)
									{
										// Convert.FromBase64String throws FormatException on text
										// that is not valid base64, and that ends the parse.
										byte[] bytes = Convert.FromBase64String(bytesString);

										htmlBody = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
									}                                
                                }
                            }
							else if (tag.Tag == MapiPropertyTag.PR_BODY.Tag && tag.Type == MapiPropertyTag.PR_BODY.Type)
                            {
								bodyPlainText = extendedProperty.Value;
                            }
							else if (tag.Tag == MapiPropertyTag.PR_COMMENT.Tag && tag.Type == MapiPropertyTag.PR_COMMENT.Type)
                            {
								comment = extendedProperty.Value;
                            }                            
                        }

						// Every extended property goes into the list, whether or not it also
						// filled a convenience field.
						extendedProperties.Add(extendedProperty);
					}
				}

				// Ends the loop on the PostReplyItem end tag or on an empty PostReplyItem element.
				// Because the reader stops on this node, the caller sees it positioned on the
				// item's last node.
				if (reader.LocalName == Constants.PostReplyItem && reader.NamespaceURI == Constants.MessagesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
				{
					break;
				}
				// Read moves on one node at a time, so elements that match no name are stepped
				// through rather than skipped whole. The do-while also stops when Read reaches
				// EOF.
				reader.Read();
			}
			while (!reader.EOF);
		}

		/// <summary>
		/// Builds the XML by string concatenation in a fixed element order. Null references, None
		/// enum values and DateTime.MinValue mean "not set", and their elements are left out.
		/// </summary>
		internal override string ToXml()
		{
			string xml = Constants.MessagesStartTag + Constants.PostReplyItemTag;

			if (itemClass != null)
			{
				// Text values go through ParseEncoding.FromXml before they are placed between the
				// tags. Category strings below are handled the same way.
				xml += "<t:ItemClass>" + ParseEncoding.FromXml(itemClass) + "</t:ItemClass>";
			}

			if (subject != null)
			{
				xml += "<t:Subject>" + ParseEncoding.FromXml(subject) + "</t:Subject>";
			}

			if (sensitivity != Sensitivity.None)
			{
				xml += "<t:Sensitivity>" + EnumUtil.ToXml(sensitivity) + "</t:Sensitivity>";
			}

			if (body != null)
			{
				xml += body.ToXml();
			}

			// Null entries are skipped. A list that holds only nulls still writes an empty
			// Categories element, because the check counts entries, not non-null ones.
			if (categories.Count > 0)
			{
				xml += "<t:Categories>";

				for (int i = 0; i < categories.Count; i++)
				{
					if (categories[i] != null)
					{
						xml += "<t:String>" + ParseEncoding.FromXml(categories[i]) + "</t:String>";
					}
				}

				xml += "</t:Categories>";
			}

			if (importance != Importance.None)
			{
				xml += Constants.ImportanceStartTag + EnumUtil.ToXml(importance) + Constants.ImportanceEndTag;
			}

			// Display name and comment have no element of their own here. They are written as
			// extended properties under their MAPI tags.
			if (displayName != null)
			{
				ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
				xml += extendedProperty.ToString();
			}

			if (comment != null)
			{
				ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
				xml += extendedProperty.ToString();
			}

			if (referenceItemId != null)
			{
				xml += referenceItemId.ToXml(Constants.ReferenceItemIdElement);
			}

			if (newBody != null)
			{
				xml += newBody.ToNewBodyXml();
			}

			// Writes the stored extended properties in list order, after the fields above.
			for (int i = 0; i < extendedProperties.Count; i++)
			{
				xml += extendedProperties[i].ToString();
			}

			if (flag != null)
			{
				xml += flag.ToXml();
			}

			if (policyTag != null)
			{
				xml += policyTag.ToXml(Constants.PolicyTag);
			}

			if (archiveTag != null)
			{
				xml += archiveTag.ToXml(Constants.ArchiveTag);
			}

			// A default retention date equals DateTime.MinValue and is not written. A set date is
			// converted to UTC and formatted with the invariant culture, so local time zone and
			// culture settings do not change the text.
			if (retentionDate > DateTime.MinValue)
			{
				xml += Constants.RetentionDateStartTag + retentionDate.ToUniversalTime().ToString(Constants.DateTimeFormat, CultureInfo.InvariantCulture) + Constants.RetentionDateEndTag;
			}

			// The closing tags mirror the opening tags, so the fragment is always wrapped in the
			// same pair of elements.
			xml += Constants.PostReplyItemEndTag + Constants.MessagesEndTag;

			return xml;
		}

		/// <summary>
		/// Returns string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
        {
			// An empty subject is still returned as an empty string. Only a null subject falls
			// back to the base class text.
			if (subject != null)
			{
				return subject;
			}

            return base.ToString();
        }

		/// <summary>
		/// Gets or sets the added reply text. ToXml writes it after the reference item id when it
		/// is not null.
		/// </summary>
		public Body NewBody
		{
			get
			{
				return newBody;
			}
			set
			{
				newBody = value;
			}
		}
	}
}
