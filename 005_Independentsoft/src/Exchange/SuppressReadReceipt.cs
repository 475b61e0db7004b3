/*
 * Represents a response item that suppresses the read receipt for another item, either built from
 * that item's id for sending or read back from an XML response. The internal reader constructor
 * hands the reader to ParseElement, which walks the stream node by node and fills the inherited
 * fields until it reaches the closing ResponseItemsType element. ToInnerXml writes a subset of
 * those fields back out as a t:SuppressReadReceipt element. ToString returns the subject when one
 * is set.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Suppress read receipts.
	/// </summary>
	public class SuppressReadReceipt:ResponseItem
	{
		/// <summary>
		/// Creates a new SuppressReadReceipt object.
		/// </summary>
		public SuppressReadReceipt()
		{
		}

		/// <summary>
		/// Creates a new SuppressReadReceipt object.
		/// </summary>
		/// <param name="referenceItemId"> the ItemId/// </param>
		public SuppressReadReceipt(ItemId referenceItemId)
		{
			// Only the reference id is set here, and ToInnerXml writes it as ReferenceItemId;
			// every other field keeps its default and is skipped when serialized.
			this.referenceItemId = referenceItemId;
		}

		/// <summary>
		/// The reader must already sit on or inside the response item, because parsing consumes
		/// nodes up to the end of the enclosing ResponseItemsType element.
		/// </summary>
		internal SuppressReadReceipt(XmlTextReader reader)
		{
			// Fields not present in the XML keep their defaults, such as null references and
			// Sensitivity.None.
			ParseElement(reader);
		}

		private void ParseElement(XmlTextReader reader)
		{
			// Each pass tests the current node against the known element names, lets the matching
			// branch consume it, checks for the end condition and then advances one node, so
			// unrecognised nodes are stepped over one at a time.
			while (true)
			{
				// Every branch also requires the types namespace, so an element with the same
				// local name in another namespace is ignored.
				if (reader.IsStartElement() && reader.LocalName == Constants.ItemId && reader.NamespaceURI == Constants.TypesNamespace)
				{
					itemId = new ItemId(reader,Constants.ItemId);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ParentFolderId && reader.NamespaceURI == Constants.TypesNamespace)
				{
					parentFolderId = new FolderId(reader,Constants.ParentFolderId);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ItemClass && reader.NamespaceURI == Constants.TypesNamespace)
				{
					itemClass = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Subject && reader.NamespaceURI == Constants.TypesNamespace)
				{
					subject = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.MimeContent && reader.NamespaceURI == Constants.TypesNamespace)
				{
					mimeContent = new MimeContent(reader.ReadString());
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Sensitivity && reader.NamespaceURI == Constants.TypesNamespace)
				{
                    // An empty element yields an empty string, and the length check then leaves
                    // the default value in place instead of passing empty text to the parser.
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        sensitivity = ValueParser.ParseSensitivity(value);
                    }
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Body && reader.NamespaceURI == Constants.TypesNamespace)
				{
					body = new Body(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Attachments && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// This inner loop reads only the children of Attachments and keeps them in
					// document order, so two file attachments followed by one item attachment give
					// a collection of three entries in that order.
					while (true)
					{	
						if (reader.IsStartElement() && reader.LocalName == Constants.FileAttachment && reader.NamespaceURI == Constants.TypesNamespace)
						{		
							FileAttachmentInfo file = new FileAttachmentInfo(reader);
							attachmentInfoCollection.Add(file);
						}
						else if (reader.IsStartElement() && reader.LocalName == Constants.ItemAttachment && reader.NamespaceURI == Constants.TypesNamespace)
						{		
							ItemAttachmentInfo item = new ItemAttachmentInfo(reader);
							attachmentInfoCollection.Add(item);
						}
							
						// The IsEmptyElement test covers a self-closing Attachments element, which
						// produces no EndElement node and would otherwise never end this loop.
						if (reader.LocalName == Constants.Attachments &&  reader.NamespaceURI == Constants.TypesNamespace && ( reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{							
							break;
						}
						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Size && reader.NamespaceURI == Constants.TypesNamespace)
				{
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        // Int32.Parse throws on text that is not a number or lies outside the
                        // Int32 range, and that exception aborts the whole parse.
                        size = Int32.Parse(value);
                    }
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Categories && reader.NamespaceURI == Constants.TypesNamespace)
				{
                    while (true)
					{	
						// Each String child adds its text to the category collection, and
						// duplicate names are kept as separate entries.
						if (reader.IsStartElement() && reader.LocalName == Constants.String && reader.NamespaceURI == Constants.TypesNamespace)
						{		
							string item = reader.ReadString();
							categoryCollection.Add(item);
						}
							
						// As with Attachments, a self-closing Categories element ends the loop at
						// once and leaves the collection unchanged.
						if (reader.LocalName == Constants.Categories &&  reader.NamespaceURI == Constants.TypesNamespace && ( reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{							
							break;
						}
						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Importance && reader.NamespaceURI == Constants.TypesNamespace)
				{
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        importance = ValueParser.ParseImportance(value);
                    }
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.DateTimeSent && reader.NamespaceURI == Constants.TypesNamespace)
				{
					dateTimeSent = Util.ParseDateTime(reader.ReadString());
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.IsSubmitted && reader.NamespaceURI == Constants.TypesNamespace)
				{
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        // Boolean.Parse accepts only "true" or "false", ignoring case and
                        // surrounding whitespace, so a value such as "1" throws.
                        isSubmitted = Boolean.Parse(value);
                    }
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.InReplyTo && reader.NamespaceURI == Constants.TypesNamespace)
				{
					inReplyTo = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ReminderDueBy && reader.NamespaceURI == Constants.TypesNamespace)
				{
					reminderDueBy = Util.ParseDateTime(reader.ReadString());
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ReminderIsSet && reader.NamespaceURI == Constants.TypesNamespace)
				{
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        reminderIsSet = Boolean.Parse(value);
                    }
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ReminderMinutesBeforeStart && reader.NamespaceURI == Constants.TypesNamespace)
				{
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        reminderMinutesBeforeStart = Int32.Parse(value);
                    }
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ReferenceItemId && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// The element name is passed along so that ItemId reads the ReferenceItemId
					// element rather than one named ItemId.
					referenceItemId = new ItemId(reader, Constants.ReferenceItemId);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.HasAttachments && reader.NamespaceURI == Constants.TypesNamespace)
				{
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        hasAttachments = Boolean.Parse(value);
                    }
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.DisplayCc && reader.NamespaceURI == Constants.TypesNamespace)
				{
					displayCc = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.DisplayTo && reader.NamespaceURI == Constants.TypesNamespace)
				{
					displayTo = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ConversationId && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// The conversation id is read with the same ItemId type, given its own element
					// name.
					conversationId = new ItemId(reader, Constants.ConversationId);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ConversationTopic && reader.NamespaceURI == Constants.TypesNamespace)
				{
					conversationTopic = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.UniqueBody && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// UniqueBody and NormalizedBody use the Body constructor that takes an element
					// name, whereas the plain Body branch uses the default one.
					uniqueBody = new Body(reader,Constants.UniqueBody);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.EffectiveRights && reader.NamespaceURI == Constants.TypesNamespace)
				{
					effectiveRights = new EffectiveRights(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.LastModifiedName && reader.NamespaceURI == Constants.TypesNamespace)
				{
					lastModifiedName = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.LastModifiedTime && reader.NamespaceURI == Constants.TypesNamespace)
				{
					lastModifiedTime = Util.ParseDateTime(reader.ReadString());
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Flag && reader.NamespaceURI == Constants.TypesNamespace)
				{
					flag = new Flag(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.InstanceKey && reader.NamespaceURI == Constants.TypesNamespace)
				{
					instanceKey = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.PolicyTag && reader.NamespaceURI == Constants.TypesNamespace)
				{
					policyTag = new RetentionTag(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ArchiveTag && reader.NamespaceURI == Constants.TypesNamespace)
				{
					archiveTag = new RetentionTag(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.RetentionDate && reader.NamespaceURI == Constants.TypesNamespace)
				{
					retentionDate = Util.ParseDateTime(reader.ReadString());
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Preview && reader.NamespaceURI == Constants.TypesNamespace)
				{
					preview = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.CreationTime && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        creationTime = ValueParser.ParseDateTimeNull(value);
                    }
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ExpiryDate && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        expiryDate = ValueParser.ParseDateTimeNull(value);
                    }
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.HasBeenImSent && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        hasBeenImSent = Boolean.Parse(value);
                    }
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.HasDeferredActionMessages && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        hasDeferredActionMessages = Boolean.Parse(value);
                    }
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.NormalizedBody && reader.NamespaceURI == Constants.TypesNamespace)
				{
					normalizedBody = new Body(reader,Constants.NormalizedBody);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.IconIndex && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        iconIndex = ValueParser.ParseIconIndex(value);
                    }
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ExtendedProperty && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Every extended property goes into the collection; those whose tag matches
					// one of the MAPI properties below are also copied into a typed field.
					ExtendedProperty extendedProperty = new ExtendedProperty(reader);

					if (extendedProperty.PropertyPath is PropertyTag)
					{
						PropertyTag tag = (PropertyTag)extendedProperty.PropertyPath;
						// Both tag and type must match, so a property with the right tag but a
						// different type stays only in the collection.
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
							// This depends on document order: when an HTML Body element came
							// before this property, its text wins; if the property comes first,
							// the decoded property value is used.
							if (body != null && body.Type == BodyType.HTML)
							{
								htmlBody = body.Text;
							}
							else
							{
								string content = extendedProperty.Value;
								if (content != null && content.Length > 0)
								{
									// The property value is treated as base64 that holds UTF-8
									// text; four base64 characters decode to three bytes, and
									// malformed input makes FromBase64String throw.
									byte[] decodedBytes = System.Convert.FromBase64String(content);
									htmlBody = System.Text.Encoding.UTF8.GetString(decodedBytes, 0, decodedBytes.Length);
								}
							}
						}
						else if (tag.Tag == MapiPropertyTag.PR_BODY.Tag && tag.Type == MapiPropertyTag.PR_BODY.Type)
						{
							textBody = extendedProperty.Value;
						}
						else if (tag.Tag == MapiPropertyTag.PR_COMMENT.Tag && tag.Type == MapiPropertyTag.PR_COMMENT.Type)
						{
							comment = extendedProperty.Value;
						}
					}
					
					extendedPropertyCollection.Add(extendedProperty);
				}
					
				// This check runs after the branches above so that it sees the node each handler
				// stopped on; a self-closing ResponseItemsType also ends the loop.
				if (reader.LocalName == Constants.ResponseItemsType && reader.NamespaceURI == Constants.TypesNamespace &&  (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Builds the XML by appending to a string, one optional element after another, and the
		/// element order in the output follows the order of these blocks. Only the fields tested
		/// here are written, so values read by ParseElement such as ItemId, Size or attachments do
		/// not appear in the output.
		/// </summary>
		internal override string ToInnerXml()
		{
			string xml = "<t:SuppressReadReceipt>";

			if (itemClass != null)
			{
				// Free text goes through Util.Escape, whereas enum values come from ValueParser
				// format methods and are appended without it.
				xml += "<t:ItemClass>" + Util.Escape(itemClass) + "</t:ItemClass>";
			}
			
			if (subject != null)
			{
				xml += "<t:Subject>" + Util.Escape(subject) + "</t:Subject>";
			}

			// Sensitivity.None counts as unset, so the element is left out rather than written
			// with a None value.
			if (sensitivity != Sensitivity.None)
			{
				xml += "<t:Sensitivity>" + ValueParser.FormatSensitivity(sensitivity) + "</t:Sensitivity>";
			}

			if ( body != null )
			{
				xml += body.ToXml();
			}

			// An empty collection writes no Categories element at all, not even an empty wrapper.
			if (categoryCollection.Count > 0)
			{
				xml += "<t:Categories>";

				for (int i = 0; i < categoryCollection.Count; i++)
				{
					// Null entries are skipped, so a collection of two names and one null writes
					// two String elements.
					if (categoryCollection[i] != null)
					{
						xml += "<t:String>" + Util.Escape(categoryCollection[i]) + "</t:String>";
					}
				}

				xml += "</t:Categories>";
			}

			if (importance != Importance.None)
			{
				xml += "<t:Importance>" + ValueParser.FormatImportance(importance) + "</t:Importance>";
			}

			if (displayName != null)
			{
				// The display name and comment have no element of their own here and are written
				// as extended properties under their MAPI tags.
				ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
				xml += extendedProperty.ToString();
			}

			if (comment != null)
			{
				ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
				xml += extendedProperty.ToString();
			}

			if ( referenceItemId != null )
			{
				xml += referenceItemId.ToString(Constants.ReferenceItemId);
			}

			// The collection is written in its stored order, after the typed fields above.
			for(int i=0; i<extendedPropertyCollection.Count;i++)
			{
				xml += extendedPropertyCollection[i].ToString();
			}

			if (flag != null)
			{
				xml += flag.ToXml();
			}

			if (policyTag != null)
			{
				xml += policyTag.ToString(Constants.PolicyTag);
			}

			if (archiveTag != null)
			{
				xml += archiveTag.ToString(Constants.ArchiveTag);
			}

			// A default DateTime equals DateTime.MinValue, so an unset retention date is skipped
			// by this comparison.
			if (retentionDate.CompareTo(DateTime.MinValue) > 0)
			{
				// The date is converted to UTC and formatted with the invariant culture, so the
				// text does not depend on the machine's time zone or locale.
				xml += "<t:RetentionDate>" + retentionDate.ToUniversalTime().ToString(Constants.DateFormatUtc, System.Globalization.CultureInfo.InvariantCulture) + "</t:RetentionDate>";
			}

			xml += "</t:SuppressReadReceipt>";

			return xml;
		}

		/// <summary>
		/// Override the default ToString method for the SuppressReadReceipt object.
		/// </summary>
		/// <returns>resource data as string</returns>
		public override string ToString()
		{
            // Any non-null subject is returned, even an empty one; otherwise the base class
            // decides the text.
            if (this.subject != null)
			{		
				return subject;
			}
			
			return base.ToString();
		}
	}
}
