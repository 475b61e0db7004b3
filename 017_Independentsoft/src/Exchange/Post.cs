/*
 * Maps a post item between its XML form and an object. The reader constructor hands an
 * XmlTextReader to Parse, which walks the nodes up to the PostItem end element and stores each
 * recognised child into fields of this class or of the Item base. ToXml goes the other way and
 * concatenates a PostItem element from whichever writable fields hold a non-default value.
 * Extended properties are all kept in the shared extendedProperties list, and a few known tags are
 * also copied into dedicated fields, so ToXml has to avoid writing those twice. Conversation,
 * message id and posted-time values are filled only by Parse and are exposed read-only.
 */
using System;
using System.Text;
using System.Xml;
using System.Globalization;
using Independentsoft.Exchange;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a post.
	/// </summary>
	public class Post : Item
	{
        /// <summary>
        /// These internal fields are assigned only by Parse and are never emitted by ToXml, so a
        /// post built in code and then written leaves them out entirely.
        /// </summary>
        internal System.DateTime dateTimeReceived;
        internal Independentsoft.Exchange.FlagStatus flagStatus;
        internal bool hasBlockingAttachments;
        internal bool isClutter;
        internal Body normalizedBody;

        /// <summary>
        /// Of the private fields, conversationIndex, conversationTopic, internetMessageId and
        /// postedTime have getters only and are not written by ToXml. The fields from, isRead,
        /// references and sender are settable and are written back.
        /// </summary>
        private string conversationIndex;
        private string conversationTopic;
        private Mailbox from;
        private string internetMessageId;
        private bool isRead;
        private DateTime postedTime;
        private string references;
        private Mailbox sender;

        /// <summary>
        /// Default constructor.
        /// </summary>
		public Post()
		{
		}

        /// <summary>
        /// Constructs a post with the specified subject.
        /// </summary>
        /// <param name="subject">Post's subject</param>
        public Post(string subject)
        {
            // Sets the inherited subject field, which ToXml writes as the Subject element and
            // ToString returns.
            base.subject = subject;
        }

		/// <summary>
		/// The reader should be positioned at the PostItem element. Parse consumes nodes until it
		/// reaches that element's end, or stops at once if the element is empty.
		/// </summary>
		internal Post(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			// Each pass tests the current node against the known child names and lets the matching
			// branch consume it. It then either stops at the PostItem end or advances one node.
			// Elements with unknown names are stepped over node by node. Example: for an empty
			// PostItem element no branch matches, IsEmptyElement is true on the first pass, and
			// the loop breaks with nothing set.
			while(true)
			{
				// Every branch also checks the types namespace, so an element with a matching
				// local name in another namespace falls through and is skipped.
				if(reader.IsStartElement() && reader.LocalName == Constants.ItemIdString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					this.itemId = new ItemId(reader, Constants.ItemIdString);
				} 
				else if(reader.IsStartElement() && reader.LocalName == Constants.ParentFolderIdString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					this.parentId = new FolderId(reader, Constants.ParentFolderIdString);
				} 
				else if(reader.IsStartElement() && reader.LocalName == Constants.ItemClassString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					this.itemClass = reader.ReadString();
				} 
				else if(reader.IsStartElement() && reader.LocalName == Constants.SubjectString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					this.subject = reader.ReadString();
				} 
				else if(reader.IsStartElement() && reader.LocalName == Constants.MimeContentString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					this.mimeContent = new MimeContent(reader);
				} 
				else if(reader.IsStartElement() && reader.LocalName == Constants.SensitivityString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string sensitivity = reader.ReadString();

					// Empty text is ignored, so sensitivity keeps its prior value instead of being
					// passed to the converter.
					if(sensitivity != null && sensitivity.Length > 0)
					{
						this.sensitivity = EnumConverter.ParseSensitivity(sensitivity);   
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.BodyString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					this.body = new Body(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.AttachmentsString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Each FileAttachment or ItemAttachment start element becomes an info object
					// appended to the inherited attachments list in document order. Other nodes
					// inside are skipped. The loop stops on the Attachments end element, or at
					// once for an empty Attachments element, so the outer loop resumes after the
					// whole collection.
					while(true)
					{
						if(reader.IsStartElement() && reader.LocalName == Constants.FileAttachmentString && reader.NamespaceURI == Constants.TypesNamespace)
						{
							FileAttachmentInfo attachment = new FileAttachmentInfo(reader);
							attachments.Add(attachment);
						}
						else if(reader.IsStartElement() && reader.LocalName == Constants.ItemAttachmentString && reader.NamespaceURI == Constants.TypesNamespace)
						{
							ItemAttachmentInfo attachment = new ItemAttachmentInfo(reader);
							attachments.Add(attachment);
						}

						// The end test runs after the child checks. On the first pass the reader
						// sits on the Attachments start node, which matches neither child name
						// and, unless empty, is passed over by the Read below.
						if(reader.LocalName == Constants.AttachmentsString && reader.NamespaceURI == Constants.TypesNamespace && 
							(reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.SizeString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string attr = reader.ReadString();

					if(attr != null && attr.Length > 0)
					{
						// int.Parse throws FormatException for non-numeric text and
						// OverflowException for values beyond the int range. The guard only skips
						// empty text.
						this.size = int.Parse(attr);   
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.CategoriesString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Each String child becomes one category, appended in order. Duplicate names
					// are kept as separate entries.
					while(true)
					{
						if(reader.IsStartElement() && reader.LocalName == Constants.StringString && reader.NamespaceURI == Constants.TypesNamespace)
						{
							string st = reader.ReadString();
							this.categories.Add(st);
						}

						if(reader.LocalName == Constants.CategoriesString && reader.NamespaceURI == Constants.TypesNamespace && 
							(reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.ImportanceString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string attr = reader.ReadString();

					if(attr != null && attr.Length > 0)
					{
						this.importance = EnumConverter.ParseImportance(attr);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.DateTimeReceivedString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string attr = reader.ReadString();
					this.dateTimeReceived = PropertyHelper.ParseDateTime(attr);
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.HasAttachmentsString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string attr = reader.ReadString();

					if(attr != null && attr.Length > 0)
					{
						// bool.Parse accepts "true" or "false" in any letter case and throws
						// FormatException for other text such as "1".
						this.hasAttachments = bool.Parse(attr);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.CultureString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					this.culture = reader.ReadString();
				}
                else if (reader.IsStartElement() && reader.LocalName == Constants.ReminderDueByString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string attr = reader.ReadString();
                    this.reminderDueBy = PropertyHelper.ParseDateTime(attr);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ReminderIsSetString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string attr = reader.ReadString();

                    if (attr != null && attr.Length > 0)
                    {
                        this.reminderIsSet = bool.Parse(attr);
                    }
                }
				else if(reader.IsStartElement() && reader.LocalName == Constants.ReminderMinutesBeforeStartString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string attr = reader.ReadString();

					if(attr != null && attr.Length > 0)
					{
						this.reminderMinutesBeforeStart = int.Parse(attr);
					}
				}
                else if (reader.IsStartElement() && reader.LocalName == Constants.ConversationIndexString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.conversationIndex = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ConversationTopicString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.conversationTopic = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.FromString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // From and Sender are each read by a Mailbox built at that element. ToXml
                    // later writes each of them inside its own wrapper tag with a Mailbox child.
                    this.from = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.InternetMessageIdString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.internetMessageId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.IsReadString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string attr = reader.ReadString();

                    if (attr != null && attr.Length > 0)
                    {
                        this.isRead = bool.Parse(attr);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.PostedTimeString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string attr = reader.ReadString();
                    this.postedTime = Util.ParseDateTime(attr);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ReferencesString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.references = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.SenderString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.sender = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.IsAssociatedString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string attr = reader.ReadString();

                    if (attr != null && attr.Length > 0)
                    {
                        this.isAssociated = bool.Parse(attr);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.WebClientEditFormQueryStringString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.webClientEditFormQueryString = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.WebClientReadFormQueryStringString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.webClientReadFormQueryString = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ConversationIdString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.conversationId = new ItemId(reader, Constants.ConversationIdString);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.StoreEntryIdString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.storeEntryId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.UniqueBodyString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // UniqueBody and NormalizedBody pass their element name to the Body
                    // constructor, while the plain Body branch uses the single-argument form.
                    this.uniqueBody = new Body(reader, Constants.UniqueBodyString);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.EffectiveRightsString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.effectiveRights = new EffectiveRights(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.LastModifiedNameString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.lastModifierName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.LastModifiedTimeString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string attr = reader.ReadString();
                    this.lastModifiedTime = Util.ParseDateTime(attr);
                }
				else if(reader.IsStartElement() && reader.LocalName == Constants.FlagString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					this.flag = new Flag(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.FlagStatusString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					this.flagStatus = global::EnumStrings.ParseFlagStatusCode(reader.ReadString());
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.ArchiveTagString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// ArchiveTag and PolicyTag share the RetentionTag type. PolicyTag lands in
					// retentionTag, and ToXml writes each one back under its original element
					// name.
					this.archiveTag = new RetentionTag(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.PolicyTagString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					this.retentionTag = new RetentionTag(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.RetentionDateString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string attr = reader.ReadString();
					this.retentionDate = Util.ParseDateTime(attr);
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.PreviewString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					this.preview = reader.ReadString();
				}
                else if (reader.IsStartElement() && reader.LocalName == Constants.NextPredictedActionString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string attr = reader.ReadString();

                    if (attr != null && attr.Length > 0)
                    {
                        // NextPredictedAction and GroupingAction both go through the same
                        // converter, ParsePredictedMessageAction.
                        this.nextPredictedAction = global::EnumUtil.ParsePredictedMessageAction(attr);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.GroupingActionString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string attr = reader.ReadString();

                    if (attr != null && attr.Length > 0)
                    {
                        this.groupingAction = global::EnumUtil.ParsePredictedMessageAction(attr);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.IsClutterString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string attr = reader.ReadString();

                    if (attr != null && attr.Length > 0)
                    {
                        this.isClutter = bool.Parse(attr);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.HasBlockingAttachmentsString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string attr = reader.ReadString();

                    if (attr != null && attr.Length > 0)
                    {
                        this.hasBlockingAttachments = bool.Parse(attr);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.NormalizedBodyString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.normalizedBody = new Body(reader, Constants.NormalizedBodyString);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.IconIndexString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string attr = reader.ReadString();

                    if (attr != null && attr.Length > 0)
                    {
                        this.iconIndex = ExchangeEnumStrings.ParseIconIndex(attr);
                    }
                }
				else if(reader.IsStartElement() && reader.LocalName == Constants.ExtendedPropertyString && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Every extended property ends up in extendedProperties whatever its path.
					// Those whose path is a PropertyTag matching a known constant are also copied
					// into a dedicated field first.
					ExtendedProperty extendedProperty = new ExtendedProperty(reader);

                    if (extendedProperty.PropertyPath is PropertyTag)
                    {
                        PropertyTag attr = (PropertyTag)extendedProperty.PropertyPath;

                        // Both Tag and Type must match, so a property with the right tag number
                        // but a different type is only kept in the list.
                        if (attr.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag && attr.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type)
                        {
                            this.displayName = extendedProperty.Value;
                        }
                        else if (attr.Tag == MapiPropertyTag.PR_ENTRYID.Tag && attr.Type == MapiPropertyTag.PR_ENTRYID.Type)
                        {
                            this.entryId = extendedProperty.Value;
                        }
                        else if (attr.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && attr.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
                        {
                            this.searchKey = extendedProperty.Value;
                        }
                        else if (attr.Tag == MapiPropertyTag.PR_HTML.Tag && attr.Type == MapiPropertyTag.PR_HTML.Type)
                        {
                            // An already parsed HTML body takes precedence, and its text is used
                            // in place of the property value. Because this depends on body, the
                            // result depends on whether the Body element came before this extended
                            // property in the document.
                            if (this.body != null && this.body.Type == BodyType.HTML)
                            {
                                this.bodyHtmlText = this.body.Text;
                            }
                            else
                            {
                                string st = extendedProperty.Value;

                                if (st != null && st.Length > 0)
                                {
                                    // Otherwise the value is read as base64 of UTF-8 bytes. For
                                    // example, "aGk=" gives bytes 0x68 0x69 and bodyHtmlText "hi".
                                    // Invalid base64 makes FromBase64String throw FormatException,
                                    // and an empty value leaves bodyHtmlText unset.
                                    byte[] bytes = Convert.FromBase64String(st);
                                    this.bodyHtmlText = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                                }
                            }
                        }
                        else if (attr.Tag == MapiPropertyTag.PR_BODY.Tag && attr.Type == MapiPropertyTag.PR_BODY.Type)
                        {
                            // The plain-text property is wrapped in a new Body and kept in
                            // textBody, apart from the body field.
                            this.textBody = new Body(extendedProperty.Value);
                        }
                        else if (attr.Tag == MapiPropertyTag.PR_COMMENT.Tag && attr.Type == MapiPropertyTag.PR_COMMENT.Type)
                        {
                            this.comment = extendedProperty.Value;
                        }
                    }

                    // This runs after the field copies, so display name and comment exist both in
                    // their fields and in the list. ToXml depends on this when deciding what to
                    // skip.
                    this.extendedProperties.Add(extendedProperty);
				}

				// The stop test runs on every pass, including right after a branch consumed a
				// child, and looks only at name, namespace and node type.
				if(reader.LocalName == Constants.PostItemString && reader.NamespaceURI == Constants.TypesNamespace && 
					(reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				// This advances exactly one node. Branches that consumed a child leave the reader
				// inside or at the end of it, and this step moves past it.
				reader.Read();
			}
		}

		/// <summary>
		/// The element is built by string concatenation, and its child order is the order of the
		/// blocks below, so moving a block changes the output order. Unset values are omitted: null
		/// references, Sensitivity.None, Importance.None, an empty categories list, a retentionDate
		/// not after MinValue, and a false isRead. Attachments, size and the other parse-only
		/// values are never written.
		/// </summary>
		internal override string ToXml()
		{
			String retVal = Constants.BeginPostItemTag;

			if(mimeContent != null)
			{
				retVal += mimeContent.ToXml();
			}

			if(itemClass != null)
			{
				retVal += Constants.BeginItemClassTag + Util.EscapeXml(itemClass) + Constants.EndItemClassTag;
			}

			if(subject != null)
			{
				retVal += Constants.BeginSubjectTag + Util.EscapeXml(subject) + Constants.EndSubjectTag;
			}

			// Sensitivity.None marks the value as unset and produces no element.
			if(sensitivity != Independentsoft.Exchange.Sensitivity.None)
			{
				retVal += Constants.BeginSensitivityTag + EnumConverter.FormatSensitivity(sensitivity) + Constants.EndSensitivityTag;
			}

			if(body != null)
			{
				retVal += body.ToXml();
			}

			// An empty list writes nothing. Null entries are skipped but the wrapper is still
			// written, so a list holding only nulls yields an empty Categories element.
			if(categories.Count > 0)
			{
				retVal += Constants.BeginCategoriesTag;

				for(int i = 0; i < categories.Count; i++)
				{
					if(categories[i] != null)
					{
						retVal += Constants.BeginStringTag + Util.EscapeXml(categories[i]) + Constants.EndStringTag;
					}
				}

				retVal += Constants.EndCategoriesTag;
			}

			if(importance != Independentsoft.Exchange.Importance.None)
			{
				retVal += Constants.BeginImportanceTag + EnumConverter.FormatImportance(importance) + Constants.EndImportanceTag;
			}

			// Display name and comment are rebuilt from their fields, so the field value is
			// written rather than the copy parsed into the list.
			if(displayName != null)
			{
				ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
				retVal += extendedProperty.ToString();
			}

			if(comment != null)
			{
				ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
				retVal += extendedProperty.ToString();
			}

			// Properties in the list are written in their stored order, after the named ones
			// above.
			// The display name and comment properties are skipped when they were written above.
			for(int i = 0; i < extendedProperties.Count; i++)
			{
				if (WrittenAbove(extendedProperties[i], displayName, comment))
				{
					continue;
				}

				retVal += extendedProperties[i].ToString();
			}

			if(flag != null)
			{
				retVal += flag.ToXml();
			}

			if(archiveTag != null)
			{
				retVal += archiveTag.ToXml(Constants.ArchiveTagString);
			}

			if(retentionTag != null)
			{
				retVal += retentionTag.ToXml(Constants.PolicyTagString);
			}

			// A default DateTime equals MinValue and counts as unset. Otherwise the value is
			// converted to UTC and formatted with the invariant culture, so the output does not
			// depend on the current culture. For example, a local 10:00 at UTC+2 is written as
			// 08:00.
			if(retentionDate.CompareTo(DateTime.MinValue) > 0)
			{
				retVal += Constants.BeginRetentionDateTag + retentionDate.ToUniversalTime().ToString(Constants.DateTimeUniversalFormat, CultureInfo.InvariantCulture) + Constants.EndRetentionDateTag;
			}

			if(from != null)
			{
				retVal += Constants.BeginFromTag + from.ToXml(Constants.MailboxString) + Constants.EndFromTag;
			}

			// Only a fixed true tag exists here, so a false isRead writes no element at all.
			if(isRead)
			{
				retVal += Constants.IsReadTrueTag;
			}

			if(references != null)
			{
				// References text is XML-escaped, so characters such as < and & are written as
				// entities rather than breaking the element.
				retVal += Constants.BeginReferencesTag + Util.EscapeXml(references) + Constants.EndReferencesTag;
			}

			if(sender != null)
			{
				retVal += Constants.BeginSenderTag + sender.ToXml(Constants.MailboxString) + Constants.EndSenderTag;
			}

			retVal += Constants.EndPostItemTag;

			return retVal;
		}

		/// <summary>
		/// Returns the post's subject.
		/// </summary>
		/// <returns>The post's subject.</returns>
		public override string ToString()
		{
			// An empty subject is still returned as-is. Only a null subject falls back to the base
			// ToString.
			if(subject != null)
			{
				return subject;
			}

			return base.ToString ();
        }

        /// <summary>
        /// Gets the ConverssationIndex.
        /// </summary>
        public string ConversationIndex
        {
            // This read-only value is set only when parsed from XML. It stays null for a post
            // built in code.
            get { return conversationIndex; }
        }

        /// <summary>
        /// Gets the ConversationTopic.
        /// </summary>
        public string ConversationTopic
        {
            // This is filled only from the ConversationTopic element during parsing. It is null
            // otherwise and is not written back.
            get { return conversationTopic; }
        }

        /// <summary>
        /// Gets or sets the from.
        /// </summary>
        public Mailbox From
        {
            get { return from; }
            // Setting null removes the From element from ToXml output.
            set { from = value; }
        }

        /// <summary>
        /// Gets the InternetMessageId.
        /// </summary>
        public string InternetMessageId
        {
            // This is filled only during parsing. It is null for a post built in code and is never
            // written by ToXml.
            get { return internetMessageId; }
        }

        /// <summary>
        /// Gets or sets isRead.
        /// </summary>
        public Boolean IsRead
        {
            get { return isRead; }
            set { isRead = value; }
        }

        /// <summary>
        /// Gets the computed absolute time when the post was made.
        /// </summary>
        public DateTime PostedTime
        {
            // This is DateTime.MinValue, the default, when no PostedTime element was parsed.
            get { return postedTime; }
        }

        /// <summary>
        /// Gets or sets the references.
        /// </summary>
        public string References
        {
            get { return references; }
            // Setting null removes the References element from ToXml output.
            set { references = value; }
        }

        /// <summary>
        /// Gets or sets thesender's e-mail address and name.
        /// </summary>
        public Mailbox Sender
        {
            get { return sender; }
            // Setting null removes the Sender element from ToXml output.
            set { sender = value; }
        }
	}
}
