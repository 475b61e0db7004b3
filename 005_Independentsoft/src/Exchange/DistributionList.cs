/*
 * Represents a distribution list item. It is built either empty or from a streamed XML response,
 * and it can write itself back out as an XML fragment. The reading constructor walks the reader
 * node by node and matches each element against known names in one namespace. Matches fill fields
 * inherited from Item as well as the list's own file-as name, contact source and members. Nested
 * structures are handed to their own reader-taking constructors while the reader sits on their
 * start element. ToXml writes only part of that state, in a fixed order, between an opening and a
 * closing string from the string table. The properties expose the parsed state without setters.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;
namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a distribution list object in the Exchange Server store.
	/// </summary>
	public class DistributionList : Item
	{
		/// <summary>
		/// Stays null unless the reading constructor meets its element, since nothing else in this
		/// class assigns it.
		/// </summary>
		private string fileAs;
		/// <summary>
		/// Starts at ContactSource.None, so a list whose source element is missing or empty keeps
		/// None.
		/// </summary>
		private ContactSource contactSource = ContactSource.None;
		/// <summary>
		/// Created non-null so the parser can Add to it directly and Members never returns null for
		/// a new instance.
		/// </summary>
		private IList<DistributionListMember> members = new List<DistributionListMember>();

		/// <summary>
		/// Initializes a new instance of the DistributionList class.
		/// </summary>
		public DistributionList()
		{
		}

		/// <summary>
		/// Each pass tests the current node against the known names, consumes a matching element,
		/// then checks for the enclosing end element before Read advances. Elements with unknown
		/// names match no branch and are stepped over one node at a time. The reader is expected to
		/// sit on or before the item's first child when this is called.
		/// </summary>
		internal DistributionList(XmlTextReader xmlTextReader) 
		{
			while(true)
			{
				// Every branch requires both the local name and the namespace to match, so an
				// element with the same name in another namespace is skipped like an unknown one.
				if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18144) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					itemId = new ItemId(xmlTextReader, StringTable.Get(18144));
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18151) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					parentFolderId = new FolderId(xmlTextReader, StringTable.Get(18151));
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18166) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					// ReadString returns the element's text and leaves the reader on its end tag.
					// That end tag does not match the enclosing name checked at the bottom of the
					// loop, so Read simply moves on.
					itemClass = xmlTextReader.ReadString();
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(22534) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					subject = xmlTextReader.ReadString();
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18112) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					mimeContent = new MimeContent(xmlTextReader);
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18140) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					string sensitivityValue = xmlTextReader.ReadString();
					// Empty text, as from a self-closing element, leaves the default in place
					// instead of handing "" to the enum parser; the same guard recurs for every
					// enum, number and boolean below.
					if(sensitivityValue != null && sensitivityValue.Length > 0)
					{
						sensitivity = EnumUtil.ParseSensitivity(sensitivityValue);
					}
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18216) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					body = new Body(xmlTextReader);
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18221) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					// Attachment children are collected into the inherited attachments list in
					// document order until the container closes. The first pass still sits on the
					// container's start element, which matches neither child name.
					while(true)
					{
						if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18233) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
						{
							FileAttachmentInfo fileAttachmentInfo = new FileAttachmentInfo(xmlTextReader);
							attachments.Add(fileAttachmentInfo);
						}
						else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18184) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
						{
							ItemAttachmentInfo itemAttachmentInfo = new ItemAttachmentInfo(xmlTextReader);
							attachments.Add(itemAttachmentInfo);
						}

						// This test comes after the child tests so that a self-closing container
						// breaks on the first pass, because IsEmptyElement is true on its start
						// tag and no children exist to read.
						if (xmlTextReader.LocalName == StringTable.Get(18221) && xmlTextReader.NamespaceURI == StringTable.Get(16557) && (xmlTextReader.NodeType == XmlNodeType.EndElement || xmlTextReader.IsEmptyElement))
						{
							break;
						}

						xmlTextReader.Read();
					}
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18183) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					string sizeValue = xmlTextReader.ReadString();
					if(sizeValue != null && sizeValue.Length > 0)
					{
						// int.Parse uses the current culture and throws FormatException for
						// non-numeric text and OverflowException for values outside the Int32
						// range.
						size = int.Parse(sizeValue);
					}
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18204) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					// Each matching child's text is appended, so children reading Red and Blue
					// give categories ["Red", "Blue"]; duplicates are kept.
					while(true)
					{
						if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18199) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
						{
							string element = xmlTextReader.ReadString();
							categories.Add(element);
						}

						if(xmlTextReader.LocalName == StringTable.Get(18204) && xmlTextReader.NamespaceURI == StringTable.Get(16557) && (xmlTextReader.NodeType == XmlNodeType.EndElement || xmlTextReader.IsEmptyElement))
						{
							break;
						}

						xmlTextReader.Read();
					}
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18286) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					string importanceValue = xmlTextReader.ReadString();
					if(importanceValue != null && importanceValue.Length > 0)
					{
						importance = EnumUtil.ParseImportance(importanceValue);
					}
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18297) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					string createdValue = xmlTextReader.ReadString();
					// Unlike the enum, number and boolean values, date text goes to
					// Util.ParseDateTime without an emptiness check, so that method alone decides
					// what empty text yields.
					created = Util.ParseDateTime(createdValue);
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18249) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					string hasAttachmentsValue = xmlTextReader.ReadString();
					if(hasAttachmentsValue != null && hasAttachmentsValue.Length > 0)
					{
						// bool.Parse accepts "true" or "false" in any letter case, ignoring
						// surrounding whitespace, and throws FormatException for other text such
						// as "1".
						hasAttachments = bool.Parse(hasAttachmentsValue);
					}
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(19392) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					inReplyTo = xmlTextReader.ReadString();
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18264) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					string reminderDueByValue = xmlTextReader.ReadString();
					reminderDueBy = Util.ParseDateTime(reminderDueByValue);
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18262) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					string reminderIsSetValue = xmlTextReader.ReadString();
					if(reminderIsSetValue != null && reminderIsSetValue.Length > 0)
					{
						reminderIsSet = bool.Parse(reminderIsSetValue);
					}
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18340) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					string reminderMinutesValue = xmlTextReader.ReadString();
					if(reminderMinutesValue != null && reminderMinutesValue.Length > 0)
					{
						reminderMinutesBeforeStart = int.Parse(reminderMinutesValue);
					}
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(25918) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					// Assigned without a guard, so an empty element sets fileAs to "" rather than
					// leaving it null.
					fileAs = xmlTextReader.ReadString();
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(709) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					string contactSourceValue = xmlTextReader.ReadString();
					if(contactSourceValue != null && contactSourceValue.Length > 0)
					{
						contactSource = EnumUtil.ParseContactSource(contactSourceValue);
					}
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(723) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					// Each member child is parsed by DistributionListMember from the current
					// position and appended in document order. Duplicates are kept, and a
					// self-closing container leaves the list empty.
					while(true)
					{
						if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(811) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
						{
							DistributionListMember distributionListMember = new DistributionListMember(xmlTextReader);
							members.Add(distributionListMember);
						}

						if(xmlTextReader.LocalName == StringTable.Get(723) && xmlTextReader.NamespaceURI == StringTable.Get(16557) && (xmlTextReader.NodeType == XmlNodeType.EndElement || xmlTextReader.IsEmptyElement))
						{
							break;
						}

						xmlTextReader.Read();
					}
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18319) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					string isAssociatedValue = xmlTextReader.ReadString();
					if(isAssociatedValue != null && isAssociatedValue.Length > 0)
					{
						isAssociated = bool.Parse(isAssociatedValue);
					}
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18332) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					webClientReadFormQueryString = xmlTextReader.ReadString();
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18425) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					webClientEditFormQueryString = xmlTextReader.ReadString();
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18374) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					conversationId = new ItemId(xmlTextReader, StringTable.Get(18374));
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(18389) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					culture = xmlTextReader.ReadString();
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(17442) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					uniqueBody = new Body(xmlTextReader, StringTable.Get(17442));
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(17469) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					effectiveRights = new EffectiveRights(xmlTextReader);
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(17421) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					lastModifiedName = xmlTextReader.ReadString();
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(17438) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					string lastModifiedTimeValue = xmlTextReader.ReadString();
					lastModifiedTime = Util.ParseDateTime(lastModifiedTimeValue);
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(17519) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					flag = new Flag(xmlTextReader);
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(17508) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					storeEntryId = xmlTextReader.ReadString();
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(17520) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					policyTag = new RetentionTag(xmlTextReader);
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(17482) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					archiveTag = new RetentionTag(xmlTextReader);
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(17477) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					string retentionDateValue = xmlTextReader.ReadString();
					retentionDate = Util.ParseDateTime(retentionDateValue);
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(17491) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					preview = xmlTextReader.ReadString();
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(17579) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					string iconIndexValue = xmlTextReader.ReadString();
					if(iconIndexValue != null && iconIndexValue.Length > 0)
					{
						iconIndex = EnumUtil.ParseIconIndex(iconIndexValue);
					}
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(17599) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					string conversationIconIndexValue = xmlTextReader.ReadString();
					if(conversationIconIndexValue != null && conversationIconIndexValue.Length > 0)
					{
						conversationIconIndex = EnumUtil.ParseIconIndex(conversationIconIndexValue);
					}
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(17550) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					string isClutterValue = xmlTextReader.ReadString();
					if(isClutterValue != null && isClutterValue.Length > 0)
					{
						isClutter = bool.Parse(isClutterValue);
					}
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(17562) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					string hasBlockedImagesValue = xmlTextReader.ReadString();
					if(hasBlockedImagesValue != null && hasBlockedImagesValue.Length > 0)
					{
						hasBlockedImages = bool.Parse(hasBlockedImagesValue);
					}
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(17643) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					normalizedBody = new Body(xmlTextReader, StringTable.Get(17643));
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(17636) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					string inferenceClassificationValue = xmlTextReader.ReadString();
					if(inferenceClassificationValue != null && inferenceClassificationValue.Length > 0)
					{
						inferenceClassification = EnumUtil.ParseInferenceClassification(inferenceClassificationValue);
					}
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == StringTable.Get(17605) && xmlTextReader.NamespaceURI == StringTable.Get(16557))
				{
					// Every extended property ends up in extendedProperties. When its path is a
					// property tag equal in both Tag and Type to one of the known MAPI properties,
					// its value is also copied into a dedicated field.
					ExtendedProperty extendedProperty = new ExtendedProperty(xmlTextReader);

					if(extendedProperty.PropertyPath is PropertyTag)
					{
						PropertyTag propertyTag = (PropertyTag)extendedProperty.PropertyPath;

						// Tag and Type must both match, so a property with the same tag but a
						// different type is stored only in the general list.
						if(propertyTag.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag && propertyTag.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type)
						{
							nativeDisplayName = extendedProperty.Value;
						}
						else if(propertyTag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && propertyTag.Type == MapiPropertyTag.PR_ENTRYID.Type)
						{
							entryId = extendedProperty.Value;
						}
						else if(propertyTag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && propertyTag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
						{
							searchKey = extendedProperty.Value;
						}
						else if(propertyTag.Tag == MapiPropertyTag.PR_HTML.Tag && propertyTag.Type == MapiPropertyTag.PR_HTML.Type)
						{
							// A body already parsed as HTML takes precedence over this property.
							// That depends on element order: a body element arriving after the
							// property cannot replace what is set here.
							if(body != null && body.Type == BodyType.Html)
							{
								htmlBody = body.Text;
							}
							else
							{
								string htmlValue = extendedProperty.Value;

								if(htmlValue != null && htmlValue.Length > 0)
								{
									// The property value is Base64. It is decoded and the bytes
									// are read as UTF-8, so "PGI+" becomes bytes 3C 62 3E, which
									// is "<b>". Text that is not valid Base64 makes
									// Convert.FromBase64String throw FormatException.
									byte[] bytes = Convert.FromBase64String(htmlValue);
									htmlBody = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
								}
							}
						}
						else if(propertyTag.Tag == MapiPropertyTag.PR_BODY.Tag && propertyTag.Type == MapiPropertyTag.PR_BODY.Type)
						{
							plainTextBody = extendedProperty.Value;
						}
						else if(propertyTag.Tag == MapiPropertyTag.PR_COMMENT.Tag && propertyTag.Type == MapiPropertyTag.PR_COMMENT.Type)
						{
							note = extendedProperty.Value;
						}
					}

					// Stored whether or not it was also copied into a field above.
					extendedProperties.Add(extendedProperty);
				}
				
				// Parsing ends only on the enclosing item's end tag in the namespace, or on its
				// start tag if it is self-closing. The reader is left on that node for the caller
				// to advance past.
				if(xmlTextReader.LocalName == StringTable.Get(2858) && xmlTextReader.NamespaceURI == StringTable.Get(16557) && (xmlTextReader.NodeType == XmlNodeType.EndElement || xmlTextReader.IsEmptyElement))
				{
					break;
				}

				xmlTextReader.Read();
			}
		}

		/// <summary>
		/// Builds the fragment by string concatenation. An opening string comes first, then each
		/// present value in a fixed order, then a closing string. Null references, empty
		/// collections and unset enum or date values add nothing.
		/// </summary>
		internal override string ToXml()
		{
			string xml = StringTable.Get(802);

			if(itemClass != null)
			{
				// Free text passes through Util.EscapeXml before insertion, while enum values go
				// through EnumUtil converters instead.
				xml = xml + StringTable.Get(17790) + Util.EscapeXml(itemClass) + StringTable.Get(17740);
			}

			if(subject != null)
			{
				xml = xml + StringTable.Get(17755) + Util.EscapeXml(subject) + StringTable.Get(17751);
			}

			if(body != null)
			{
				xml += body.ToXml();
			}

			if(categories.Count > 0)
			{
				xml += StringTable.Get(17797);
				
				for(int i = 0; i < categories.Count; i++)
				{
					// Null entries are skipped, so a list holding only nulls still emits the empty
					// category wrapper.
					if(categories[i] != null)
					{
						xml = xml + StringTable.Get(17812) + Util.EscapeXml(categories[i]) + StringTable.Get(17903);
					}
				}

				xml += StringTable.Get(17915);
			}

			// Importance.None marks an unset value and is left out.
			if(importance != Importance.None)
			{
				xml = xml + StringTable.Get(17867) + EnumUtil.ConvertImportanceToString(importance) + StringTable.Get(17882);
			}

			if(nativeDisplayName != null)
			{
				// The display name and note are rewrapped as extended properties under their MAPI
				// tags rather than written as plain elements.
				ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, nativeDisplayName);
				xml += extendedProperty.ToString();
			}

			if(note != null)
			{
				ExtendedProperty noteProperty = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, note);
				xml += noteProperty.ToString();
			}
			
			// Every stored extended property is written as is, including ones the parser also
			// copied into fields.
			for(int i = 0; i < extendedProperties.Count; i++)
			{
				xml += extendedProperties[i].ToString();
			}

			// The member wrapper appears only when at least one member exists; null entries inside
			// it are skipped.
			if(members != null && members.Count > 0)
			{
				xml += StringTable.Get(823);

				for(int i = 0; i < members.Count; i++)
				{
					if(members[i] != null)
					{
						xml += members[i].ToXml();
					}
				}

				xml += StringTable.Get(771);
			}

			if(flag != null)
			{
				xml += flag.ToXml();
			}

			if(policyTag != null)
			{
				xml += policyTag.ToXml(StringTable.Get(17520));
			}

			if(archiveTag != null)
			{
				xml += archiveTag.ToXml(StringTable.Get(17482));
			}

			// DateTime.MinValue counts as unset. Other values are converted to UTC and formatted
			// with the invariant culture, so output does not depend on the machine's time zone or
			// locale.
			if(retentionDate > DateTime.MinValue)
			{
				xml = xml + StringTable.Get(31274) + retentionDate.ToUniversalTime().ToString(StringTable.Get(16632), System.Globalization.CultureInfo.InvariantCulture) + StringTable.Get(31292);
			}

			xml += StringTable.Get(784);

			return xml;
		}

		/// <summary>
		/// Returns a string that represents the current DistributionList object.
		/// </summary>
		/// <returns>A string that represents the current DistributionList</returns>
		public override string ToString()
		{
			// An empty subject is returned as is; only a null subject falls back to the base
			// implementation.
			if(subject != null)
			{
				return subject;
			}

			return base.ToString();
		}

        /// <summary>
        /// Contact file-as name.
        /// </summary>
        public string FileAs
		{
			get
			{
				return fileAs;
			}
		}

		/// <summary>
		/// Source location of contact in and out of folders.
		/// </summary>
		public ContactSource ContactSource
		{
			get
			{
				return contactSource;
			}
		}

		/// <summary>
		/// List of distribution list members.
		/// </summary>
		public IList<DistributionListMember> Members
		{
			get
			{
				// Returns the live list, so members added or removed through it change what ToXml
				// writes.
				return members;
			}
		}
	}
}
