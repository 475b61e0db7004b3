/*
 * Turns an accept-sharing-invitation item from server XML into fields and writes some of them back
 * out as XML. Parse walks the reader one node at a time until the item's own closing or empty
 * element. Each known child element in the types namespace sets one field, and nested readers take
 * over for structured children. ToXml then joins the set fields into one t:AcceptSharingInvitation
 * string, skipping null or default values. It writes only part of what Parse reads, so a parsed
 * item does not round-trip in full.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// A response item that accepts a sharing invitation. It is filled from a server XML response
	/// and serialized back as an AcceptSharingInvitation element.
	/// </summary>
	public class AcceptSharingInvitation:ResponseItem
	{

		/// <summary>
		/// Stays DateTime.MinValue unless Parse fills it, and ToXml writes ArchiveDate only when
		/// the value is later than MinValue.
		/// </summary>
		internal System.DateTime archiveDate;
		/// <summary>
		/// Parse fills this from CalendarItemType text, and ToXml writes it back escaped when it is
		/// not null.
		/// </summary>
		internal string calendarItemType;
		internal string providerType;
		/// <summary>
		/// Parse fills this field and the ones from here to sentItemId, but ToXml never writes
		/// them.
		/// </summary>
		internal Independentsoft.Exchange.ResponseType myResponseType;
		internal Body proposedItemBody;
		internal bool isMeeting;
		internal bool isAllDayEvent;
		internal System.DateTime endDate;
		internal System.DateTime startDate;
		internal string archivePeriod;
		internal string location;
		internal ItemId associatedCalendarItemId;
		internal string displayTo;
		internal bool isDraft;
		internal string inReplyTo;
		internal bool isSubmitted;
		internal System.DateTime dateTimeSent;
		internal FolderId sentItemId;

		public AcceptSharingInvitation()
		{
		}

		/// <summary>
		/// Stores the item being answered, which ToXml later writes as a ReferenceItemId element.
		/// </summary>
		public AcceptSharingInvitation(ItemId referenceItemId)
		{
			this.referenceItemId = referenceItemId;
		}

		/// <summary>
		/// The reader must be at or before the AcceptSharingInvitation element, because Parse stops
		/// only when it reaches that element's end or an empty form of it.
		/// </summary>
		internal AcceptSharingInvitation(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			// Each pass tests the current node against the known names, handles at most one of
			// them, checks for the item's end, and then moves on one node.
			while (true)
			{
				// Every branch also needs the types namespace, so an element with a known name in
				// another namespace is skipped.
				if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// The element name is passed so the nested reader knows which closing tag ends
					// its part.
					itemId = new ItemId(reader, "ItemId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "SentItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					sentItemId = new FolderId(reader, "SentItemId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "ProviderType" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					providerType = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "CalendarItemType" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					calendarItemType = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "MimeContent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					mimeContent = new MimeContent(reader.ReadString());
				}
				else if (reader.IsStartElement() && reader.LocalName == "Sensitivity" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// ReadString returns empty text for an element with no content, and that case
					// leaves the field at its default.
					string text6 = reader.ReadString();
					if (text6 != null && text6.Length > 0)
					{
						sensitivity = EnumConverter.ParseSensitivity(text6);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Body" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					body = new Body(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Collects attachments in document order until the Attachments end tag, and an
					// empty Attachments element stops the loop on its first pass.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "FileAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							// The attachment reader consumes the FileAttachment element, and the
							// checks below then run on whatever node it leaves current.
							FileAttachmentInfo item = new FileAttachmentInfo(reader);
							attachments.Add(item);
						}
						else if (reader.IsStartElement() && reader.LocalName == "ItemAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							ItemAttachmentInfo item2 = new ItemAttachmentInfo(reader);
							attachments.Add(item2);
						}
						if (reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Size" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// int.Parse uses the current culture and throws FormatException on text that
					// is not a whole number.
					string text = reader.ReadString();
					if (text != null && text.Length > 0)
					{
						size = int.Parse(text);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Categories" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Each String child becomes one category. An element with empty content adds
					// an empty string, not null.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							string item3 = reader.ReadString();
							categories.Add(item3);
						}
						if (reader.LocalName == "Categories" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Importance" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text2 = reader.ReadString();
					if (text2 != null && text2.Length > 0)
					{
						importance = EnumConverter.ParseImportance(text2);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "DateTimeSent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Unlike StartDate, this text goes to Util.ParseDateTime with no emptiness
					// check, so that method decides what empty content yields.
					string text8 = reader.ReadString();
					dateTimeSent = Util.ParseDateTime(text8);
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsSubmitted" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text3 = reader.ReadString();
					if (text3 != null && text3.Length > 0)
					{
						// bool.Parse accepts only "true" or "false" (case-insensitive, trimmed)
						// and throws FormatException on anything else, such as "1".
						isSubmitted = bool.Parse(text3);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "InReplyTo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					inReplyTo = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReminderDueBy" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text10 = reader.ReadString();
					reminderDueBy = Util.ParseDateTime(text10);
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReminderIsSet" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text11 = reader.ReadString();
					if (text11 != null && text11.Length > 0)
					{
						reminderIsSet = bool.Parse(text11);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReminderMinutesBeforeStart" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text12 = reader.ReadString();
					if (text12 != null && text12.Length > 0)
					{
						reminderMinutesBeforeStart = int.Parse(text12);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReferenceItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Reading a ReferenceItemId replaces any id given to the constructor.
					referenceItemId = new ItemId(reader, "ReferenceItemId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsDraft" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text4 = reader.ReadString();
					if (text4 != null && text4.Length > 0)
					{
						isDraft = bool.Parse(text4);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					subject = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "DisplayTo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					displayTo = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "AssociatedCalendarItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					associatedCalendarItemId = new ItemId(reader, "AssociatedCalendarItemId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "Location" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					location = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Body" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					uniqueBody = new Body(reader, "Body");
				}
				else if (reader.IsStartElement() && reader.LocalName == "EffectiveRights" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					effectiveRights = new EffectiveRights(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "LastModifiedName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					lastModifierName = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "LastModifiedTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text14 = reader.ReadString();
					lastModifiedTime = Util.ParseDateTime(text14);
				}
				else if (reader.IsStartElement() && reader.LocalName == "Flag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					flag = new Flag(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "PolicyTag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					retentionTag = new RetentionTag(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "RetentionDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					retentionDate = Util.ParseDateTime(reader.ReadString());
				}
				else if (reader.IsStartElement() && reader.LocalName == "ArchiveTag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					archiveTag = new RetentionTag(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "ArchiveDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					archiveDate = Util.ParseDateTime(reader.ReadString());
				}
				else if (reader.IsStartElement() && reader.LocalName == "ArchivePeriod" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					archivePeriod = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "StartDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// An empty StartDate leaves startDate at DateTime.MinValue instead of parsing.
					string text15 = reader.ReadString();
					if (text15 != null && text15.Length > 0)
					{
						startDate = Util.ParseDateTime(text15);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "EndDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text16 = reader.ReadString();
					if (text16 != null && text16.Length > 0)
					{
						endDate = Util.ParseDateTime(text16);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsAllDayEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text17 = reader.ReadString();
					if (text17 != null && text17.Length > 0)
					{
						isAllDayEvent = bool.Parse(text17);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsMeeting" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text19 = reader.ReadString();
					if (text19 != null && text19.Length > 0)
					{
						isMeeting = bool.Parse(text19);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Body" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					proposedItemBody = new Body(reader, "Body");
				}
				else if (reader.IsStartElement() && reader.LocalName == "MyResponseType" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text23 = reader.ReadString();
					if (text23 != null && text23.Length > 0)
					{
						myResponseType = global::EnumStrings.ParseResponseType(text23);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Every extended property goes into extendedProperties. The MAPI tags matched
					// below are also copied into their own fields.
					ExtendedProperty extendedProperty = new ExtendedProperty(reader);
					if (extendedProperty.PropertyPath is PropertyTag)
					{
						PropertyTag propertyTag = (PropertyTag)extendedProperty.PropertyPath;
						// A match needs both the tag and the type. The same tag with a different
						// type stays only in the list.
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
							// If an HTML Body came earlier in the XML, its text wins. The result
							// therefore depends on whether Body comes before this property.
							if (body != null && body.Type == BodyType.Html)
							{
								bodyHtmlText = body.Text;
							}
							else
							{
								string text29 = extendedProperty.Value;
								if (text29 != null && text29.Length > 0)
								{
									// Otherwise the value is treated as base64 bytes of UTF-8
									// HTML. Convert.FromBase64String throws FormatException on
									// invalid base64.
									byte[] bytes = Convert.FromBase64String(text29);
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
					extendedProperties.Add(extendedProperty);
				}

				// This check also runs right after a branch has read a child. An empty
				// <t:AcceptSharingInvitation/> ends the loop on its first pass, so no fields are
				// set.
				if (reader.LocalName == "AcceptSharingInvitation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				// Read moves to the next node. Elements not handled above are walked through node
				// by node, and their descendants are tested too.
				reader.Read();
			}
		}

		/// <summary>
		/// Output order is fixed: provider and calendar type, sensitivity, body, categories,
		/// importance, display name, comment, reference id, other properties, flag, retention date,
		/// archive tag, archive date.
		/// </summary>
		internal override string ToXml()
		{
			// The item element and its children are in the types namespace (t:), as the loader
			// reads them.
			string text = "<t:AcceptSharingInvitation>";

			if (providerType != null)
			{
				// Free text goes through Util.EscapeXml, while enum values below come from
				// converters and are written as they are.
				text = text + "<t:ProviderType>" + Util.EscapeXml(providerType) + "</t:ProviderType>";
			}
			if (calendarItemType != null)
			{
				text = text + "<t:CalendarItemType>" + Util.EscapeXml(calendarItemType) + "</t:CalendarItemType>";
			}
			// Sensitivity.None means unset and is left out.
			if (sensitivity != Sensitivity.None)
			{
				text = text + "<t:Sensitivity>" + EnumConverter.FormatSensitivity(sensitivity) + "</t:Sensitivity>";
			}
			if (body != null)
			{
				text += body.ToXml();
			}
			// The wrapper is written whenever the list has entries, even if all are null. For
			// example, ["a", null] gives <t:Categories><t:String>a</t:String></t:Categories>.
			if (categories.Count > 0)
			{
				text += "<t:Categories>";
				for (int j = 0; j < categories.Count; j++)
				{
					if (categories[j] != null)
					{
						text = text + "<t:String>" + Util.EscapeXml(categories[j]) + "</t:String>";
					}
				}
				text += "</t:Categories>";
			}
			if (importance != Importance.None)
			{
				text = text + "<t:Importance>" + EnumConverter.FormatImportance(importance) + "</t:Importance>";
			}
			if (displayName != null)
			{
				// The display name goes out as an extended property built from the MAPI tag, not
				// as a plain element.
				ExtendedProperty value = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
				text += value.ToString();
			}
			if (comment != null)
			{
				ExtendedProperty value2 = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
				text += value2.ToString();
			}
			if (referenceItemId != null)
			{
				text += referenceItemId.GetItemString("ReferenceItemId");
			}
			// The display name and comment properties are skipped when they were written above.
			for (int i = 0; i < extendedProperties.Count; i++)
			{
				// This keeps a display name or comment that Parse also put into extendedProperties
				// from being written twice.
				if (WrittenAbove(extendedProperties[i], displayName, comment))
				{
					continue;
				}

				text += extendedProperties[i].ToString();
			}
			if (flag != null)
			{
				text += flag.ToXml();
			}
			if (retentionDate != null)
			{
				// Retention date is written in UTC with Constants.DateTimeFormat and the invariant
				// culture. A DateTime of unspecified kind is treated as local time by
				// ToUniversalTime.
				text += "<t:RetentionDate>" + retentionDate.ToUniversalTime().ToString(Constants.DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture) + "</t:RetentionDate>";
			}
			if (archiveTag != null)
			{
				text += archiveTag.ToXml("ArchiveTag");
			}
			// DateTime.MinValue marks an unset archive date, so only later values are written.
			if (archiveDate.CompareTo(DateTime.MinValue) > 0)
			{
				// This literal format gives three-digit milliseconds followed by a literal Z, for
				// example 08:05:09.042Z, after converting to UTC.
				text = text + "<t:ArchiveDate>" + archiveDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture) + "</t:ArchiveDate>";
			}

			text += "</t:AcceptSharingInvitation>";
			return text;
		}
	}
}
