/*
 * Holds one delegate's settings for a mailbox: a user id, six folder permission levels and two
 * flags. Callers either build it with a public constructor and the setters, or the internal reader
 * constructor fills it from server XML. ToXml then writes the settings out as an XML string. Both
 * paths treat NotDefined as "not set": parsing leaves a level NotDefined when its element is
 * missing or empty, and ToXml omits any level still NotDefined.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	public class DelegateUser
	{
		private UserId							userId;
		/// <summary>
		/// All six levels start as NotDefined, which ToXml takes to mean "leave this folder out".
		/// </summary>
		private DelegateFolderPermissionLevel	calendarFolderPermissionLevel   = DelegateFolderPermissionLevel.NotDefined;
		private DelegateFolderPermissionLevel	tasksFolderPermissionLevel		= DelegateFolderPermissionLevel.NotDefined;
		private DelegateFolderPermissionLevel	inboxFolderPermissionLevel		= DelegateFolderPermissionLevel.NotDefined;
		private DelegateFolderPermissionLevel	contactsFolderPermissionLevel	= DelegateFolderPermissionLevel.NotDefined;
		private DelegateFolderPermissionLevel	notesFolderPermissionLevel		= DelegateFolderPermissionLevel.NotDefined;
		private DelegateFolderPermissionLevel	journalFolderPermissionLevel	= DelegateFolderPermissionLevel.NotDefined;
		/// <summary>
		/// Both flags default to false, and ToXml writes them even when they were never set.
		/// </summary>
		private bool							receiveCopiesOfMeetingMessages;
		private bool							viewPrivateItems;

		public DelegateUser()
		{
		}

		public DelegateUser(UserId userId)
		{
			this.userId = userId;
		}

		/// <summary>
		/// Wraps the given address in a new UserId.
		/// </summary>
		public DelegateUser(string primarySmtpAddress)
		{
			userId = new UserId(primarySmtpAddress);
		}

		internal DelegateUser(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads nodes from the caller's reader until the closing tag, or self-closing form, of the
		/// enclosing element. The reader is left there for the caller to continue.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
            while (true)
			{
                if (reader.IsStartElement() && reader.LocalName == ch.hgy(30427) && reader.NamespaceURI == ch.hgy(27390))
				{
					userId = new UserId(reader);
				}
                else if (reader.IsStartElement() && reader.LocalName == ch.hgy(4967) && reader.NamespaceURI == ch.hgy(27390))
				{
                    // Inner loop over the permissions container. It stops at that container's
                    // closing tag, so an empty container stores no levels.
                    while (true)
					{
                        if (reader.IsStartElement() && reader.LocalName == ch.hgy(4947) && reader.NamespaceURI == ch.hgy(27390))
						{
							string contactFolderPermissionLevelValue = reader.ReadString();

							// An empty or missing value leaves the level NotDefined instead of
							// calling the converter.
							if(contactFolderPermissionLevelValue != null && contactFolderPermissionLevelValue.Length > 0)
							{
								calendarFolderPermissionLevel = Converter.ParseDelegateFolderPermissionLevel(contactFolderPermissionLevelValue);
							}
						}
                        else if (reader.IsStartElement() && reader.LocalName == ch.hgy(4913) && reader.NamespaceURI == ch.hgy(27390))
						{
							string calendarFolderPermissionLevelValue = reader.ReadString();

							if(calendarFolderPermissionLevelValue != null && calendarFolderPermissionLevelValue.Length > 0)
							{
								tasksFolderPermissionLevel = Converter.ParseDelegateFolderPermissionLevel(calendarFolderPermissionLevelValue);
							}
						}
                        else if (reader.IsStartElement() && reader.LocalName == ch.hgy(4884) && reader.NamespaceURI == ch.hgy(27390))
						{
							string tasksFolderPermissionLevelValue = reader.ReadString();

							if(tasksFolderPermissionLevelValue != null && tasksFolderPermissionLevelValue.Length > 0)
							{
								inboxFolderPermissionLevel = Converter.ParseDelegateFolderPermissionLevel(tasksFolderPermissionLevelValue);
							}
						}
                        else if (reader.IsStartElement() && reader.LocalName == ch.hgy(4879) && reader.NamespaceURI == ch.hgy(27390))
						{
							string inboxFolderPermissionLevelValue = reader.ReadString();

							if(inboxFolderPermissionLevelValue != null && inboxFolderPermissionLevelValue.Length > 0)
							{
								contactsFolderPermissionLevel = Converter.ParseDelegateFolderPermissionLevel(inboxFolderPermissionLevelValue);
							}
						}
                        else if (reader.IsStartElement() && reader.LocalName == ch.hgy(5357) && reader.NamespaceURI == ch.hgy(27390))
						{
							string notesFolderPermissionLevelValue = reader.ReadString();

							if(notesFolderPermissionLevelValue != null && notesFolderPermissionLevelValue.Length > 0)
							{
								notesFolderPermissionLevel = Converter.ParseDelegateFolderPermissionLevel(notesFolderPermissionLevelValue);
							}
						}
                        else if (reader.IsStartElement() && reader.LocalName == ch.hgy(5312) && reader.NamespaceURI == ch.hgy(27390))
						{
							string journalFolderPermissionLevelValue = reader.ReadString();

							if(journalFolderPermissionLevelValue != null && journalFolderPermissionLevelValue.Length > 0)
							{
								journalFolderPermissionLevel = Converter.ParseDelegateFolderPermissionLevel(journalFolderPermissionLevelValue);
							}
						}

                        // This exit test comes after the branches because ReadString has already
                        // advanced the reader past each child.
                        if (reader.LocalName == ch.hgy(4967) && reader.NamespaceURI == ch.hgy(27390) && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
						{
							break;
						}

						reader.Read();
					}
				}
                else if (reader.IsStartElement() && reader.LocalName == ch.hgy(5285) && reader.NamespaceURI == ch.hgy(27390))
				{
					string receiveCopiesOfMeetingMessagesValue = reader.ReadString();

					// Only non-empty text is parsed. bool.Parse accepts "true" or "false" in any
					// case and throws FormatException on anything else.
					if(receiveCopiesOfMeetingMessagesValue != null && receiveCopiesOfMeetingMessagesValue.Length > 0)
					{
						receiveCopiesOfMeetingMessages = bool.Parse(receiveCopiesOfMeetingMessagesValue);
					}
				}
                else if (reader.IsStartElement() && reader.LocalName == ch.hgy(5252) && reader.NamespaceURI == ch.hgy(27390))
				{
					string viewPrivateItemsValue = reader.ReadString();

					if(viewPrivateItemsValue != null && viewPrivateItemsValue.Length > 0)
					{
						viewPrivateItems = bool.Parse(viewPrivateItemsValue);
					}
				}

                if (reader.LocalName == ch.hgy(5237) && reader.NamespaceURI == ch.hgy(21193) && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Builds the XML by concatenating fixed fragments around the current values, so the output
		/// follows field order, not the order in which values were set.
		/// </summary>
		internal string ToXml()
		{
			string xml = ch.hgy(5242);

			// A null UserId is omitted rather than written empty.
			if(userId != null)
			{
				xml = xml + userId.ToXml();
			}
			
			// The permissions container is written only when at least one level is set. For
			// example, if only the tasks level is set, the output holds a container with exactly
			// one child, and an all-NotDefined user has no container at all.
			if(calendarFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined || tasksFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined ||
				inboxFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined || contactsFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined ||
				notesFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined || journalFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined)
			{
				xml = xml + ch.hgy(5227);

				if(calendarFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined)
				{
					// Each set level is converted to its text form and wrapped in its own opening
					// and closing fragments.
					xml = xml + ch.hgy(5187) + EnumUtil.ParseDelegateFolderPermissionLevel(calendarFolderPermissionLevel) + ch.hgy(5165);
				}

				if(tasksFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined)
				{
					xml = xml + ch.hgy(5128) + EnumUtil.ParseDelegateFolderPermissionLevel(tasksFolderPermissionLevel) + ch.hgy(5615);
				}

				if(inboxFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined)
				{
					xml = xml + ch.hgy(5583) + EnumUtil.ParseDelegateFolderPermissionLevel(inboxFolderPermissionLevel) + ch.hgy(5550);
				}

				if(contactsFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined)
				{
					xml = xml + ch.hgy(5518) + EnumUtil.ParseDelegateFolderPermissionLevel(contactsFolderPermissionLevel) + ch.hgy(5480);
				}

				if(notesFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined)
				{
					xml = xml + ch.hgy(5451) + EnumUtil.ParseDelegateFolderPermissionLevel(notesFolderPermissionLevel) + ch.hgy(5418);
				}

				if(journalFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined)
				{
					xml = xml + ch.hgy(5386) + EnumUtil.ParseDelegateFolderPermissionLevel(journalFolderPermissionLevel) + ch.hgy(5867);
				}

				xml = xml + ch.hgy(5813);
			}

			// One of two fixed fragments is always written, so a default false flag still shows up
			// explicitly in the output.
			if(receiveCopiesOfMeetingMessages == true)
			{
				xml = xml + ch.hgy(5806);  
			}
			else
			{
				xml = xml + ch.hgy(5712);
			}

			if(viewPrivateItems == true)
			{
				xml = xml  + ch.hgy(5659);
			}
			else
			{
				xml = xml  + ch.hgy(6121);
			}

			// Closes the element opened by the first fragment.
			xml = xml + ch.hgy(6072);

			return xml;
		}

		public UserId UserId
		{
			get
			{
				return userId;
			}
			set
			{
				// Setting null is allowed; ToXml then leaves the user id out.
				userId = value;
			}
		}

		public DelegateFolderPermissionLevel CalendarFolderPermissionLevel
		{
			get
			{
				return calendarFolderPermissionLevel;
			}
			set
			{
				// Setting a level back to NotDefined removes it from the next ToXml output.
				calendarFolderPermissionLevel = value;
			}
		}

		public DelegateFolderPermissionLevel TasksFolderPermissionLevel
		{
			get
			{
				return tasksFolderPermissionLevel;
			}
			set
			{
				tasksFolderPermissionLevel = value;
			}
		}

		public DelegateFolderPermissionLevel InboxFolderPermissionLevel
		{
			get
			{
				return inboxFolderPermissionLevel;
			}
			set
			{
				inboxFolderPermissionLevel = value;
			}
		}

		public DelegateFolderPermissionLevel ContactsFolderPermissionLevel
		{
			get
			{
				return contactsFolderPermissionLevel;
			}
			set
			{
				contactsFolderPermissionLevel = value;
			}
		}

		public DelegateFolderPermissionLevel NotesFolderPermissionLevel
		{
			get
			{
				return notesFolderPermissionLevel;
			}
			set
			{
				notesFolderPermissionLevel = value;
			}
		}

		public DelegateFolderPermissionLevel JournalFolderPermissionLevel
		{
			get
			{
				return journalFolderPermissionLevel;
			}
			set
			{
				journalFolderPermissionLevel = value;
			}
		}

		public bool ReceiveCopiesOfMeetingMessages
		{
			get
			{
				return receiveCopiesOfMeetingMessages;
			}
			set
			{
				receiveCopiesOfMeetingMessages = value;
			}
		}

		public bool ViewPrivateItems
		{
			get
			{
				return viewPrivateItems;
			}
			set
			{
				viewPrivateItems = value;
			}
		}

	}

}
