/*
 * Turns a ForwardItem element from an Exchange Web Services reply into an object, and turns the
 * object back into a ForwardItem XML fragment for a request. The reader constructor walks the XML
 * node by node. Most elements it matches fill fields inherited from MessageResponse; the remaining
 * elements fill the fields declared below. Nested structures such as mailboxes, bodies,
 * attachments and extended properties are parsed by their own reader constructors, which share the
 * same reader. ToXml writes back only part of what the reader fills, in a fixed element order.
 * ToString gives the subject for display.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{
	public class ForwardItem : MessageResponse
	{
		/// <summary>
		/// Filled only by the reader constructor from IntendedFreeBusyStatus. ToXml never writes
		/// this field or legacyFreeBusyStatus, so they do not survive a read-then-write round trip.
		/// </summary>
		internal LegacyFreeBusy intendedFreeBusyStatus;
		internal LegacyFreeBusy legacyFreeBusyStatus;

		/// <summary>
		/// These five fields are set only while parsing a reply. None of them appears in the ToXml
		/// output.
		/// </summary>
		internal bool isUnmodified;
		internal Mailbox sender;
		internal string inReplyTo;
		internal bool isSubmitted;
		internal System.DateTime dateTimeSent;

		/// <summary>
		/// referenceItemId stays null here, so ToXml leaves out the ReferenceItemId element unless
		/// it is set later.
		/// </summary>
		public ForwardItem()
		{
		}

		public ForwardItem(ItemId referenceItemId)
		{
			// ToXml writes this id as t:ReferenceItemId, naming the item being forwarded.
			this.referenceItemId = referenceItemId;
		}

		/// <summary>
		/// Expects the reader to be positioned inside a ResponseObjects element. It consumes nodes
		/// until the end tag of ForwardItem, or until it meets an empty ForwardItem
		/// element. Elements in any other namespace, and names not listed here, are passed over by
		/// the Read call at the bottom of the loop. If a name repeats, the later value replaces the
		/// earlier one, except for lists, which keep appending.
		/// </summary>
		internal ForwardItem(XmlTextReader reader)
		{
			// Each branch reads its own element. The ForwardItem check then runs on whatever
			// node the branch left the reader on. Read is called only when that check does not end
			// the loop.
			while (true)
			{
				// ItemId is given the element name so that it can read up to that element's own
				// end tag. The reader is left on that end tag, so the ForwardItem check below does
				// not match and Read moves past it.
				if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					itemId = new ItemId(reader, "ItemId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "ParentFolderId" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					parentId = new FolderId(reader, "ParentFolderId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "ItemClass" && reader.NamespaceURI == Constants.TypesNamespace)
				{
                    // ReadString returns the element's text content. For an element with text, the
                    // reader is left on its end tag, and the shared Read at the bottom of the loop
                    // steps past it.
                    itemClass = reader.ReadString();
				}
                else if (reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == Constants.TypesNamespace)
				{
                    subject = reader.ReadString();
				}
                else if (reader.IsStartElement() && reader.LocalName == "MimeContent" && reader.NamespaceURI == Constants.TypesNamespace)
				{
                    // The raw text of MimeContent is passed on as read. Any decoding is left to
                    // MimeContent.
                    mimeContent =new MimeContent( reader.ReadString());
				}
                else if (reader.IsStartElement() && reader.LocalName == "Sensitivity" && reader.NamespaceURI == Constants.TypesNamespace)
				{
                    // An empty element gives an empty string. The length check then leaves
                    // sensitivity at its earlier value instead of asking the enum parser to handle
                    // an empty string.
                    string value = reader.ReadString();
                    
                    if(value != null && value.Length > 0)
                    {
                        sensitivity = EnumConverter.ParseSensitivity(value);

                    }
				}
                else if (reader.IsStartElement() && reader.LocalName == "Body" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Unlike the other Body branches, no element name is passed here. Body's
                    // one-argument constructor decides which element ends its read.
                    body = new Body(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Attachments" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // The inner loop starts on the Attachments start tag itself, and neither
                    // attachment branch matches it. If that tag is empty (<t:Attachments/>), the
                    // end check breaks at once. Otherwise Read steps inside, and any child that is
                    // neither kind of attachment is passed over one node at a time.
                    while (true)
                    {
                        // The double negation is the same as IsStartElement() && LocalName ==
                        // "FileAttachment" && NamespaceURI matches. The same pattern is used for
                        // ItemAttachment and in the Categories and recipient loops.
                        if (!(!reader.IsStartElement() || reader.LocalName != "FileAttachment" || reader.NamespaceURI != Constants.TypesNamespace))
                        {
                            FileAttachmentInfo attachment = new FileAttachmentInfo(reader);
                            // File and item attachments go into one list in document order. If
                            // Attachments appears twice, the second set is appended after the
                            // first.
                            attachments.Add(attachment);
                        }
                        else if (!(!reader.IsStartElement() || reader.LocalName != "ItemAttachment" || reader.NamespaceURI != Constants.TypesNamespace))
                        {
                            ItemAttachmentInfo attachment = new ItemAttachmentInfo(reader);
                            attachments.Add(attachment);

                        }

                        // This check runs after an attachment has been read, on the node its
                        // constructor left the reader on. When that node is the Attachments end
                        // tag, the outer loop then sees that same end tag, which does not match
                        // the ForwardItem check, and reads on.
                        if (reader.LocalName == "Attachments" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Size" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // Int32.Parse uses the current culture. A value such as "2048" becomes
                        // 2048; text that is not a number throws FormatException, and anything
                        // above 2147483647 throws OverflowException.
                        size = Int32.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Categories" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    while (true)
                    {
                        if (!(!reader.IsStartElement() || reader.LocalName != "String" || reader.NamespaceURI != Constants.TypesNamespace))
                        {
                            // After ReadString the reader sits on the String end tag, which does
                            // not match the Categories check, so Read moves to the next String. A
                            // category with no text is added as an empty string.
                            string category = reader.ReadString();

                            categories.Add(category);
                        }

                        if (reader.LocalName == "Categories" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Importance" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();
                    
                    if(value != null && value.Length > 0)
                    {
                            importance = EnumConverter.ParseImportance(value);

                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "DateTimeSent" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();
                    // Unlike the numeric and boolean branches, there is no empty-string check
                    // here. The text is passed to Util.ParseDateTime as read, and the same holds
                    // for ReminderDueBy, LastModifiedTime and RetentionDate.
                    dateTimeSent = Util.ParseDateTime(value);
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsSubmitted" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // Boolean.Parse accepts "true" or "false" in any letter case, with
                        // surrounding white space. The schema form "1" or "0" throws
                        // FormatException.
                        isSubmitted = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "InReplyTo" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    inReplyTo = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReminderDueBy" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();
                    reminderDueBy = Util.ParseDateTime(value);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReminderIsSet" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        reminderIsSet = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReminderMinutesBeforeStart" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        reminderMinutesBeforeStart = Int32.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ToRecipients" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    while (true)
                    {
                        // Each Mailbox constructor reads one Mailbox child. Entries are appended,
                        // so the same address listed twice stays twice in toRecipients.
                        // CcRecipients and BccRecipients below follow the same pattern.
                        if (!(!reader.IsStartElement() || reader.LocalName != "Mailbox" || reader.NamespaceURI != Constants.TypesNamespace))
                        {
                            Mailbox item = new Mailbox(reader);
                            toRecipients.Add(item);
                        }

                        // An empty <t:ToRecipients/> ends this loop on its first pass, leaving the
                        // list unchanged.
                        if (reader.LocalName == "ToRecipients" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "CcRecipients" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    while (true)
                    {
                        if (!(!reader.IsStartElement() || reader.LocalName != "Mailbox" || reader.NamespaceURI != Constants.TypesNamespace))
                        {
                            Mailbox item = new Mailbox(reader);
                            ccRecipients.Add(item);
                        }

                        if (reader.LocalName == "CcRecipients" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "BccRecipients" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    while (true)
                    {
                        if (!(!reader.IsStartElement() || reader.LocalName != "Mailbox" || reader.NamespaceURI != Constants.TypesNamespace))
                        {
                            Mailbox item = new Mailbox(reader);
                            bccRecipients.Add(item);
                        }

                        if (reader.LocalName == "BccRecipients" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsReadReceiptRequested" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isReadReceiptRequested = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsDeliveryReceiptRequested" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isDeliveryReceiptRequested = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "NewBodyContent" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // NewBodyContent fills newBody, not body. ToXml writes body and newBody
                    // separately, through each one's own ToXml.
                    newBody = new Body(reader, "NewBodyContent");
                }
                else if (reader.IsStartElement() && reader.LocalName == "From" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // From, Sender and ReceivedBy hand the reader to Mailbox while it is on the
                    // wrapper element itself, not on an inner Mailbox element as in the recipient
                    // lists.
                    from = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Sender" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    sender = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReceivedBy" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    receivedBy = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReferenceItemId" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    referenceItemId = new ItemId(reader, "ReferenceItemId");
                }
                else if (reader.IsStartElement() && reader.LocalName == "HasAttachments" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        hasAttachments = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "WebClientReadFormQueryString" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    webClientReadFormQueryString = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "WebClientEditFormQueryString" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    webClientEditFormQueryString = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ConversationId" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    conversationId = new ItemId(reader, "ConversationId");
                }
                else if (reader.IsStartElement() && reader.LocalName == "Culture" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    culture = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "UniqueBody" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    uniqueBody = new Body(reader, "UniqueBody");
                }
                else if (reader.IsStartElement() && reader.LocalName == "EffectiveRights" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    effectiveRights = new EffectiveRights(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "LastModifiedName" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // The element is LastModifiedName and the field is lastModifierName. Only this
                    // branch connects the two.
                    lastModifierName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "LastModifiedTime" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();
                    lastModifiedTime = Util.ParseDateTime(value);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Flag" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    flag = new Flag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "InstanceKey" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    instanceKey = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "PolicyTag" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // PolicyTag is stored in retentionTag. ToXml writes it back under the name
                    // PolicyTag, so the element name survives a round trip.
                    retentionTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ArchiveTag" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    archiveTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "RetentionDate" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();
                    retentionDate = Util.ParseDateTime(value);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Preview" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    preview = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "LegacyFreeBusyStatus" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        legacyFreeBusyStatus = EnumConverter.ParseLegacyFreeBusy(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IntendedFreeBusyStatus" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        intendedFreeBusyStatus = EnumConverter.ParseLegacyFreeBusy(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsAssociated" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isAssociated = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsUnmodified" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isUnmodified = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "TextBody" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    textBody = new Body(reader, "TextBody");
                }
                else if (reader.IsStartElement() && reader.LocalName == "IconIndex" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // IconIndex is parsed through ExchangeEnumStrings, while the other enums
                        // in this constructor use EnumConverter.
                        iconIndex = ExchangeEnumStrings.ParseIconIndex(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // An extended property whose path is a PropertyTag is also copied into a
                    // dedicated field when both its tag and its type match one of six MAPI
                    // properties. A matching tag with a different type is not copied. Every
                    // extended property, matched or not, is then added to extendedProperties
                    // below.
                    ExtendedProperty extendedProperty = new ExtendedProperty(reader);

                    if (extendedProperty.PropertyPath is PropertyTag)
                    {
                        PropertyTag propertyTag = (PropertyTag)extendedProperty.PropertyPath;

                        if (propertyTag.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag && propertyTag.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type)
                        {
                            displayName = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && propertyTag.Type == MapiPropertyTag.PR_ENTRYID.Type)
                        {
                            entryId = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && propertyTag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
                        {
                            searchKey = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_HTML.Tag && propertyTag.Type == MapiPropertyTag.PR_HTML.Type)
                        {
                            // The HTML text comes from body when a Body of type HTML has already
                            // been read, and the extended property's value is ignored. This
                            // depends on Body coming before the ExtendedProperty in the XML; if it
                            // comes after, the base64 branch is used instead.
                            if (body != null && body.Type == BodyType.HTML)
                            {
                                bodyHtmlText = body.Text;
                            }
                            else
                            {
                                string value = extendedProperty.Value;

                                if (value != null && value.Length > 0)
                                {
                                    // Convert.FromBase64String throws FormatException on text that
                                    // is not valid base64. The decoded bytes are read as UTF-8 to
                                    // give bodyHtmlText.
                                    byte[] bytes = Convert.FromBase64String(value);
                                    bodyHtmlText = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                                }
                            }

                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_BODY.Tag && propertyTag.Type == MapiPropertyTag.PR_BODY.Type)
                        {
                            bodyPlainText = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_COMMENT.Tag && propertyTag.Type == MapiPropertyTag.PR_COMMENT.Type)
                        {
                            comment = extendedProperty.Value;
                        }
                    }

                    // This runs for every extended property, including those copied into a field
                    // above. So displayName, for example, is held both in its field and in this
                    // list.
                    extendedProperties.Add(extendedProperty);
                }

                // The loop ends only here. A reply that never closes ForwardItem keeps the
                // loop reading until the reader itself fails at the end of the input.
                if (reader.LocalName == "ForwardItem" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
		}

		internal override string ToXml()
		{
			// Built by plain string concatenation, in a fixed element order. The fragment declares
			// no namespace of its own, so the document it is inserted into must bind the t prefix.
			string xml = "<t:ForwardItem>";

			if(itemClass != null)
			{
				// Free-text values pass through Util.EscapeXml before insertion. Enum values and
				// fixed literals are inserted without it.
				xml += "<t:ItemClass>" + Util.EscapeXml(itemClass) + "</t:ItemClass>";
			}

			if(subject != null)
			{
				xml += "<t:Subject>" + Util.EscapeXml(subject) + "</t:Subject>";
			}

			// Sensitivity.None stands for "not set" and leaves the element out. Importance.None is
			// handled the same way below.
			if(sensitivity!=Sensitivity.None)
			{
				xml += "<t:Sensitivity>" + EnumConverter.FormatSensitivity(sensitivity) + "</t:Sensitivity>";
			}

			if(body!=null)
			{
				// body writes its own element through Body.ToXml. No wrapper is added here.
				xml += body.ToXml();
			}

			// The Categories wrapper is written whenever the list has entries, even if all of them
			// are null. For example, ["A", null] gives one String element, and [null] gives an
			// empty Categories element.
			if(categories.Count>0)
			{
                xml += "<t:Categories>";

                for (int i = 0; i < categories.Count; i++)
				{
					if (categories[i] != null)
					{
						xml += "<t:String>" + Util.EscapeXml(categories[i]) + "</t:String>";
					}
				}

                xml += "</t:Categories>";
			}

			if(importance!=Importance.None)
			{
				xml += "<t:Importance>" + EnumConverter.FormatImportance(importance) + "</t:Importance>";
			}

			if(displayName!= null)
			{
				// The display name goes out as a PR_DISPLAY_NAME extended property, not as a named
				// element. Comment below is handled the same way with PR_COMMENT.
				ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
				xml += extendedProperty.ToString();
			}

			if(comment!= null)
			{
				ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
				xml += extendedProperty.ToString();
			}

			// An empty recipient list leaves out the whole wrapper element. Each entry is written
			// as t:Mailbox inside ToRecipients, CcRecipients or BccRecipients.
			if(toRecipients.Count>0)
			{
				xml += "<t:ToRecipients>";

				for (int i = 0; i < toRecipients.Count; i++)
				{
					xml += toRecipients[i].ToXml("t:Mailbox");
				}

				xml += "</t:ToRecipients>";
			}

			if(ccRecipients.Count>0)
			{
				xml += "<t:CcRecipients>";

				for (int i = 0; i < ccRecipients.Count; i++)
				{
					xml += ccRecipients[i].ToXml("t:Mailbox");
				}

				xml += "</t:CcRecipients>";
			}

			if(bccRecipients.Count>0)
			{
				xml += "<t:BccRecipients>";
				
				for (int i = 0; i < bccRecipients.Count; i++)
				{
					xml += bccRecipients[i].ToXml("t:Mailbox");
				}

				xml += "</t:BccRecipients>";
			}

			// Only true is written. False is expressed by leaving the element out, for both
			// receipt flags.
			if(isReadReceiptRequested==true)
			{
				xml += "<t:IsReadReceiptRequested>true</t:IsReadReceiptRequested>";
			}

			if(isDeliveryReceiptRequested==true)
			{
				xml += "<t:IsDeliveryReceiptRequested>true</t:IsDeliveryReceiptRequested>";
			}

			if(from!= null)
			{
				// From wraps a single t:Mailbox, matching the shape the reader constructor hands
				// to Mailbox.
				xml += "<t:From>" + from.ToXml("t:Mailbox") + "</t:From>";
			}

			if(referenceItemId!= null)
			{
				// The id writes itself using the element name it is given, so the same ItemId type
				// can appear under different names.
				xml += referenceItemId.GetItemString("t:ReferenceItemId");
			}

			if(newBody!= null)
			{
				xml += newBody.ToXml();
			}

			// Every entry in extendedProperties is written here, after the fixed elements above,
			// in list order.
			foreach(ExtendedProperty extendedProperty in extendedProperties)
			{
				xml += extendedProperty.ToString();
			}

			if(flag!= null)
			{
				xml += flag.ToXml();
			}

			if(retentionTag!= null)
			{
				// The tag writes its own element, and the name passed in decides whether it
				// appears as PolicyTag or ArchiveTag.
				xml += retentionTag.ToXml("PolicyTag");
			}

			if(archiveTag!= null)
			{
				xml += archiveTag.ToXml("ArchiveTag");
			}

			// RetentionDate is written only when it is later than DateTime.MinValue, which serves
			// as "not set". The value is converted to UTC and written with whole seconds and a
			// literal Z. Any fraction of a second is dropped, and a value whose Kind is
			// Unspecified is treated as local time during the conversion.
			if(retentionDate.CompareTo(DateTime.MinValue) > 0)
			{
				xml += "<t:RetentionDate>" + retentionDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</t:RetentionDate>";
			}

			xml += "</t:ForwardItem>";

			return xml;
		}

		/// <summary>
		/// Returns the subject whenever it is not null, even if it is empty. Only a null subject
		/// falls back to the base class text.
		/// </summary>
		public override string ToString()
		{
			if(subject !=null)
			{
				return subject;
			}

			return base.ToString();
		}
	}
}
