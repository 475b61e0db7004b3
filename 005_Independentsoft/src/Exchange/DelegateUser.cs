/*
 * Holds one delegate's identity, six per-folder permission levels and two flags, and converts them
 * to and from delegate XML. Callers may build an instance through the public constructors and
 * setters, or Parse may fill it from a reader positioned on a DelegateUser element. ToXml then
 * writes the same shape with m: and t: prefixes. NotDefined is the unset marker for every
 * permission level: Parse keeps it when a level is missing or empty, and ToXml leaves such levels
 * out. The two flags have no unset state and are always written.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents information about a delegate user.
    /// </summary>
    public class DelegateUser
    {
        /// <summary>
        /// Null after the parameterless constructor until a setter or a parsed UserId element
        /// supplies one; while null, ToXml writes no UserId element.
        /// </summary>
        private UserId userId;

        /// <summary>
        /// Every level starts as NotDefined, which ToXml treats as "omit this folder"; when all six
        /// are NotDefined the whole DelegatePermissions block is dropped.
        /// </summary>
        private DelegateFolderPermissionLevel calendarFolderPermissionLevel = DelegateFolderPermissionLevel.NotDefined;
        private DelegateFolderPermissionLevel tasksFolderPermissionLevel    = DelegateFolderPermissionLevel.NotDefined;
        private DelegateFolderPermissionLevel inboxFolderPermissionLevel    = DelegateFolderPermissionLevel.NotDefined;
        private DelegateFolderPermissionLevel contactsFolderPermissionLevel = DelegateFolderPermissionLevel.NotDefined;
        private DelegateFolderPermissionLevel notesFolderPermissionLevel    = DelegateFolderPermissionLevel.NotDefined;
        private DelegateFolderPermissionLevel journalFolderPermissionLevel  = DelegateFolderPermissionLevel.NotDefined;

        /// <summary>
        /// Both flags default to false, and because ToXml writes them unconditionally, an object
        /// that never set them still sends false for each.
        /// </summary>
        private bool receiveCopiesOfMeetingMessages;
        private bool viewPrivateItems;

        /// <summary>
        /// Create new instance of DelegateUser class.
        /// </summary>
        public DelegateUser()
        {
        }

        /// <summary>
        /// Create new instance of DelegateUser class.
        /// </summary>
        /// <param name="userId"></param>
        public DelegateUser(UserId userId)
        {
            // Stores the given reference; passing null leaves the object in the same state as the
            // parameterless constructor.
            this.userId = userId;
        }

        /// <summary>
        /// Create new instance of DelegateUser class.
        /// </summary>
        /// <param name="primarySmtpAddress"></param>
        public DelegateUser(String primarySmtpAddress)
        {
            // Wraps the address in a new UserId, which decides how an empty or null address is
            // handled.
            this.userId = new UserId(primarySmtpAddress);
        }

        /// <summary>
        /// Expects the reader on the DelegateUser start element; on return the reader sits on that
        /// element's closing tag, or still on the element if it was self-closing.
        /// </summary>
        internal DelegateUser(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Walks node by node: each pass inspects the current node, checks for the end of
        /// DelegateUser, then advances one node. Children are recognised only in the types
        /// namespace, while the enclosing DelegateUser must be in the messages namespace; anything
        /// unrecognised is stepped over.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "UserId" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // The UserId constructor reads from this same reader, so where it leaves the
                    // reader decides which node this loop inspects next.
                    userId = new UserId(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "DelegatePermissions" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Nested loop over the DelegatePermissions children, using the same inspect,
                    // test, advance pattern; it ends on that element's closing tag, or at once
                    // when the element is self-closing.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "CalendarFolderPermissionLevel" && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            // An empty element yields an empty string, which the length check
                            // below ignores, so the level keeps its previous value, NotDefined on
                            // a fresh object.
                            String calendarFolderPermissionLevelString = reader.ReadString();

                            if (calendarFolderPermissionLevelString != null)
                            {
                                if (calendarFolderPermissionLevelString.Length > 0)
                                {
                                    // Whatever Mapper returns for the text is stored as is, with
                                    // no further check here.
                                    calendarFolderPermissionLevel = Mapper.GetDelegateFolderPermissionLevel(calendarFolderPermissionLevelString);
                                }
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "TasksFolderPermissionLevel" && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            // The tasks, inbox, contacts, notes and journal levels follow the same
                            // rule as the calendar level: empty text keeps the existing value.
                            String tasksFolderPermissionLevelString = reader.ReadString();

                            if (tasksFolderPermissionLevelString != null)
                            {
                                if (tasksFolderPermissionLevelString.Length > 0)
                                {
                                    tasksFolderPermissionLevel = Mapper.GetDelegateFolderPermissionLevel(tasksFolderPermissionLevelString);
                                }
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "InboxFolderPermissionLevel" && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            String inboxFolderPermissionLevelString = reader.ReadString();

                            if (inboxFolderPermissionLevelString != null)
                            {
                                if (inboxFolderPermissionLevelString.Length > 0)
                                {
                                    inboxFolderPermissionLevel = Mapper.GetDelegateFolderPermissionLevel(inboxFolderPermissionLevelString);
                                }
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ContactsFolderPermissionLevel" && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            String contactsFolderPermissionLevelString = reader.ReadString();

                            if (contactsFolderPermissionLevelString != null)
                            {
                                if (contactsFolderPermissionLevelString.Length > 0)
                                {
                                    contactsFolderPermissionLevel = Mapper.GetDelegateFolderPermissionLevel(contactsFolderPermissionLevelString);
                                }
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "NotesFolderPermissionLevel" && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            String notesFolderPermissionLevelString = reader.ReadString();

                            if (notesFolderPermissionLevelString != null)
                            {
                                if (notesFolderPermissionLevelString.Length > 0)
                                {
                                    notesFolderPermissionLevel = Mapper.GetDelegateFolderPermissionLevel(notesFolderPermissionLevelString);
                                }
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "JournalFolderPermissionLevel" && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            String journalFolderPermissionLevelString = reader.ReadString();

                            if (journalFolderPermissionLevelString != null)
                            {
                                if (journalFolderPermissionLevelString.Length > 0)
                                {
                                    journalFolderPermissionLevel = Mapper.GetDelegateFolderPermissionLevel(journalFolderPermissionLevelString);
                                }
                            }
                        }

                        // Ends the permissions loop and hands control back to the outer loop;
                        // without this test ReceiveCopiesOfMeetingMessages and ViewPrivateItems
                        // would never be reached.
                        if (reader.LocalName == "DelegatePermissions" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || (reader.NamespaceURI == Constants.TypesNamespace && reader.IsEmptyElement)))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReceiveCopiesOfMeetingMessages" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    String receiveCopiesOfMeetingMessagesString = reader.ReadString();

                    if (receiveCopiesOfMeetingMessagesString != null)
                    {
                        if (receiveCopiesOfMeetingMessagesString.Length > 0)
                        {
                            // Boolean.Parse accepts true or false in any letter case, with
                            // surrounding whitespace, and throws FormatException for other text
                            // such as 1 or 0; that exception leaves the constructor.
                            receiveCopiesOfMeetingMessages = Boolean.Parse(receiveCopiesOfMeetingMessagesString);
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ViewPrivateItems" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    String viewPrivateItemsString = reader.ReadString();

                    if (viewPrivateItemsString != null)
                    {
                        if (viewPrivateItemsString.Length > 0)
                        {
                            viewPrivateItems = Boolean.Parse(viewPrivateItemsString);
                        }
                    }
                }

                // The closing DelegateUser tag must be in the messages namespace; a self-closing
                // DelegateUser ends parsing on the first pass with every field at its default.
                if (reader.LocalName == "DelegateUser" && reader.NamespaceURI == Constants.MessagesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Builds the fragment by plain string concatenation in a fixed order: UserId,
        /// DelegatePermissions, ReceiveCopiesOfMeetingMessages, ViewPrivateItems. The m: and t:
        /// prefixes are not declared here, so the text is well-formed only inside markup that binds
        /// them. Example: with only the calendar level set and both flags false, the output is the
        /// opening DelegateUser tag, the UserId XML, a DelegatePermissions block holding one
        /// CalendarFolderPermissionLevel with Mapper's text, both flags as false, then the closing
        /// DelegateUser tag.
        /// </summary>
        internal String ToXml()
        {
            String xml = "<m:DelegateUser>";

            if (userId != null)
            {
                xml = xml + userId.ToXml();
            }

            // Opens the permissions block only when at least one of the six levels is set, so an
            // object with none set writes no empty DelegatePermissions element.
            if (calendarFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined || tasksFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined || inboxFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined || contactsFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined || notesFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined || journalFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined)
            {
                xml = xml + "<t:DelegatePermissions>";

                // Each level is written only when set, with Mapper turning the enum value into its
                // element text, in the order calendar, tasks, inbox, contacts, notes, journal.
                if (calendarFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined)
                {
                    xml = xml + "<t:CalendarFolderPermissionLevel>" + Mapper.GetDelegateFolderPermissionLevelString(calendarFolderPermissionLevel) + "</t:CalendarFolderPermissionLevel>";
                }

                if (tasksFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined)
                {
                    xml = xml + "<t:TasksFolderPermissionLevel>" + Mapper.GetDelegateFolderPermissionLevelString(tasksFolderPermissionLevel) + "</t:TasksFolderPermissionLevel>";
                }

                if (inboxFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined)
                {
                    xml = xml + "<t:InboxFolderPermissionLevel>" + Mapper.GetDelegateFolderPermissionLevelString(inboxFolderPermissionLevel) + "</t:InboxFolderPermissionLevel>";
                }

                if (contactsFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined)
                {
                    xml = xml + "<t:ContactsFolderPermissionLevel>" + Mapper.GetDelegateFolderPermissionLevelString(contactsFolderPermissionLevel) + "</t:ContactsFolderPermissionLevel>";
                }

                if (notesFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined)
                {
                    xml = xml + "<t:NotesFolderPermissionLevel>" + Mapper.GetDelegateFolderPermissionLevelString(notesFolderPermissionLevel) + "</t:NotesFolderPermissionLevel>";
                }

                if (journalFolderPermissionLevel != DelegateFolderPermissionLevel.NotDefined)
                {
                    xml = xml + "<t:JournalFolderPermissionLevel>" + Mapper.GetDelegateFolderPermissionLevelString(journalFolderPermissionLevel) + "</t:JournalFolderPermissionLevel>";
                }

                xml = xml + "</t:DelegatePermissions>";
            }

            // Written even when false, so the serialized user always states both flags explicitly.
            if (receiveCopiesOfMeetingMessages)
            {
                xml = xml + "<t:ReceiveCopiesOfMeetingMessages>true</t:ReceiveCopiesOfMeetingMessages>";
            }
            else
            {
                xml = xml + "<t:ReceiveCopiesOfMeetingMessages>false</t:ReceiveCopiesOfMeetingMessages>";
            }

            if (viewPrivateItems)
            {
                xml = xml + "<t:ViewPrivateItems>true</t:ViewPrivateItems>";
            }
            else
            {
                xml = xml + "<t:ViewPrivateItems>false</t:ViewPrivateItems>";
            }

            xml = xml + "</m:DelegateUser>";

            return xml;
        }

        /// <summary>
        /// Gets or sets the user id information.
        /// </summary>
        public UserId UserId
        {
            get
            {
                return userId;
            }
            // Assigning null makes ToXml skip the UserId element.
            set
            {
                userId = value;
            }
        }

        /// <summary>
        /// Gets or sets the permission level for the delegate user's calendar folder.
        /// </summary>
        public DelegateFolderPermissionLevel CalendarFolderPermissionLevel
        {
            get
            {
                return calendarFolderPermissionLevel;
            }
            // Assigning NotDefined removes this folder from ToXml output; when every level is
            // NotDefined the permissions block disappears too.
            set
            {
                calendarFolderPermissionLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets the permission levels of the delegate user's tasks folder.
        /// </summary>
        public DelegateFolderPermissionLevel TasksFolderPermissionLevel
        {
            get
            {
                return tasksFolderPermissionLevel;
            }
            // As with the calendar level, NotDefined here means the tasks level is left out of
            // ToXml output; the same holds for the other four folder setters.
            set
            {
                tasksFolderPermissionLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets the permission level for the delegate user's inbox folder.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the permission level for the delegate user's contacts folder.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the permission level for the delegate user's notes folder.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the permission level for the delegate user's journal folder.
        /// </summary>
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

        /// <summary>
        /// Gets or sets flag for sending copies of meeting requests, meeting responses and cancellations to the delegate.
        /// </summary>
        public bool ReceiveCopiesOfMeetingMessages
        {
            get
            {
                return receiveCopiesOfMeetingMessages;
            }
            // Changes only the text ToXml writes; the element itself is always emitted.
            set
            {
                receiveCopiesOfMeetingMessages = value;
            }
        }

        /// <summary>
        /// Gets or sets flag that indicates whether the delegate user can view items marked as private in the principal's account.
        /// </summary>
        public bool ViewPrivateItems
        {
            get
            {
                return viewPrivateItems;
            }
            // Like the meeting-copies flag, this value is always written by ToXml, as true or
            // false.
            set
            {
                viewPrivateItems = value;
            }
        }
    }
}
