/*
 * Reads an Outlook MSG compound file into one Message object whose private fields hold the mail,
 * calendar, task, note, journal and contact values it may carry. Every public constructor first
 * runs the parameterless one, which fills the store-support list, then opens a path or stream or
 * converts a MIME message. Opening a path wraps a FileStream and hands it to Open(Stream), which
 * calls ReadCompoundFile. That method decodes the named-property table into namedPropertyEntries,
 * extendedProperties and a key-to-tag map, then passes the map with the root entries to
 * ReadProperties. Embedded messages go through a private constructor that skips the named-property
 * step.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security;
using Independentsoft.IO.StructuredStorage;

namespace Independentsoft.Msg
{
    /// <summary>
    /// A MAPI (Messaging Application Programming Interface) message.
    /// </summary>
	public partial class Message
	{
		/// <summary>
		/// Keyed by string. A fresh instance leaves it null, because it has no initializer and no
		/// constructor here assigns it.
		/// </summary>
		private IDictionary<string, PropertyEntry> propertyEntries;
		/// <summary>
		/// Starts as an empty string rather than null, unlike the other string fields, which stay
		/// null until read or set.
		/// </summary>
		private string messageClass = "";
		private string subject;
		private string subjectPrefix;
		private string conversationTopic;
		private string displayBcc;
		private string displayCc;
		private string displayTo;
		private string originalDisplayTo;
		private string replyTo;
		private string normalizedSubject;
		private string body;
		private byte[] rtfCompressed;
		private byte[] searchKey;
		private byte[] changeKey;
		private byte[] entryId;
		private byte[] readReceiptEntryId;
		private byte[] readReceiptSearchKey;
		private DateTime creationTime;
		private DateTime lastModificationTime;
		private DateTime messageDeliveryTime;
		private DateTime clientSubmitTime;
		private DateTime deferredDeliveryTime;
		private DateTime providerSubmitTime;
		private DateTime reportTime;
		private string reportText;
		private string creatorName;
		private string lastModifierName;
		private string internetMessageId;
		private string inReplyTo;
		private string internetReferences;
		private uint messageCodePage;
		private uint iconIndex;
		private uint size;
		private uint internetCodePage;
		private byte[] conversationIndex;
		private bool isHidden;
		private bool isReadOnly;
		private bool isSystem;
		private bool disableFullFidelity;
		private bool hasAttachment;
		private bool rtfInSync;
		private bool readReceiptRequested;
		private bool deliveryReportRequested;
		private byte[] bodyHtml;
		/// <summary>
		/// The enum-typed fields start at their None member, not at the enum's zero value, so code
		/// can tell an unread value from a real one.
		/// </summary>
		private Sensitivity sensitivity = Sensitivity.None;
		private Importance importance = Importance.None;
		private Priority priority = Priority.None;
		private FlagIcon flagIcon;
		private FlagStatus flagStatus = FlagStatus.None;
		private ObjectType objectType = ObjectType.None;
		private string receivedRepresentingAddressType;
		private string receivedRepresentingEmailAddress;
		private byte[] receivedRepresentingEntryId;
		private string receivedRepresentingName;
		private byte[] receivedRepresentingSearchKey;
		private string receivedByAddressType;
		private string receivedByEmailAddress;
		private byte[] receivedByEntryId;
		private string receivedByName;
		private byte[] receivedBySearchKey;
		private string senderAddressType;
		private string senderEmailAddress;
		private string senderSmtpAddress;
		private byte[] senderEntryId;
		private string senderName;
		private byte[] senderSearchKey;
		private string sentRepresentingAddressType;
		private string sentRepresentingEmailAddress;
		private string sentRepresentingSmtpAddress;
		private byte[] sentRepresentingEntryId;
		private string sentRepresentingName;
		private byte[] sentRepresentingSearchKey;
		private string transportMessageHeaders;
		private DateTime lastVerbExecutionTime;
		private LastVerbExecuted lastVerbExecuted;
		/// <summary>
		/// This list and the other IList fields are created here, so they are empty rather than
		/// null on a new instance. namedPropertyEntries is replaced again on each ReadCompoundFile
		/// call.
		/// </summary>
		private IList<MessageFlag> messageFlags = new List<MessageFlag>();
		private IList<StoreSupportMask> storeSupportMasks = new List<StoreSupportMask>();
		private string outlookVersion;
		private uint outlookInternalVersion;
		private DateTime commonStartTime;
		private DateTime commonEndTime;
		private DateTime flagDueBy;
		private bool isRecurring;
		private DateTime reminderTime;
		private uint reminderMinutesBeforeStart;
		private IList<string> companies = new List<string>();
		private IList<string> contactNames = new List<string>();
		private IList<string> keywords = new List<string>();
		private string billingInformation;
		private string mileage;
		private string reminderSoundFile;
		private bool isPrivate;
		private bool isReminderSet;
		private bool reminderOverrideDefault;
		private bool reminderPlaySound;
		private string internetAccountName;
		private DateTime appointmentStartTime;
		private DateTime appointmentEndTime;
		private bool isAllDayEvent;
		private string location;
		private BusyStatus busyStatus = BusyStatus.None;
		private MeetingStatus meetingStatus = MeetingStatus.None;
		private ResponseStatus responseStatus = ResponseStatus.None;
		private RecurrenceType recurrenceType = RecurrenceType.None;
		private string appointmentMessageClass;
		private string timeZone;
		private string recurrencePatternDescription;
		/// <summary>
		/// Internal rather than private, so other types in this assembly can set or read it
		/// directly.
		/// </summary>
		internal RecurrencePattern recurrencePattern;
		private byte[] guid;
		/// <summary>
		/// Starts at -1 instead of 0.
		/// </summary>
		private int label = -1;
		private uint duration;
		private DateTime taskStartDate;
		private DateTime taskDueDate;
		private string owner;
		private string delegator;
		private double percentComplete;
		private uint actualWork;
		private uint totalWork;
		private bool isTeamTask;
		private bool isComplete;
		private DateTime dateCompleted;
		private TaskStatus taskStatus = TaskStatus.None;
		private TaskOwnership taskOwnership = TaskOwnership.None;
		private TaskDelegationState taskDelegationState = TaskDelegationState.None;
		private uint noteWidth;
		private uint noteHeight;
		private uint noteLeft;
		private uint noteTop;
		private NoteColor noteColor = NoteColor.None;
		private DateTime journalStartTime;
		private DateTime journalEndTime;
		private string journalType;
		private string journalTypeDescription;
		private uint journalDuration;
		private DateTime birthday;
		private IList<string> childrenNames = new List<string>();
		private string assistentName;
		private string assistentPhone;
		private string businessPhone;
		private string businessPhone2;
		private string businessFax;
		private string businessHomePage;
		private string callbackPhone;
		private string carPhone;
		private string cellularPhone;
		private string companyMainPhone;
		private string companyName;
		private string computerNetworkName;
		private string customerId;
		private string departmentName;
		private string displayName;
		private string displayNamePrefix;
		private string ftpSite;
		private string generation;
		private string givenName;
		private string governmentId;
		private string hobbies;
		private string homePhone2;
		private string homeAddressCity;
		private string homeAddressCountry;
		private string homeAddressPostalCode;
		private string homeAddressPostOfficeBox;
		private string homeAddressState;
		private string homeAddressStreet;
		private string homeFax;
		private string homePhone;
		private string initials;
		private string isdn;
		private string managerName;
		private string middleName;
		private string nickname;
		private string officeLocation;
		private string otherAddressCity;
		private string otherAddressCountry;
		private string otherAddressPostalCode;
		private string otherAddressState;
		private string otherAddressStreet;
		private string otherPhone;
		private string pager;
		private string personalHomePage;
		private string postalAddress;
		private string businessAddressCountry;
		private string businessAddressCity;
		private string businessAddressPostalCode;
		private string businessAddressPostOfficeBox;
		private string businessAddressState;
		private string businessAddressStreet;
		private string primaryFax;
		private string primaryPhone;
		private string profession;
		private string radioPhone;
		private string spouseName;
		private string surname;
		private string telex;
		private string title;
		private string ttyTddPhone;
		private DateTime weddingAnniversary;
		private Gender gender = Gender.None;
		private SelectedMailingAddress selectedMailingAddress = SelectedMailingAddress.None;
		private bool contactHasPicture;
		private string fileAs;
		private string instantMessengerAddress;
		private string internetFreeBusyAddress;
		private string businessAddress;
		private string homeAddress;
		private string otherAddress;
		private string email1Address;
		private string email2Address;
		private string email3Address;
		private string email1DisplayName;
		private string email2DisplayName;
		private string email3DisplayName;
		private string email1DisplayAs;
		private string email2DisplayAs;
		private string email3DisplayAs;
		private string email1Type;
		private string email2Type;
		private string email3Type;
		private byte[] email1EntryId;
		private byte[] email2EntryId;
		private byte[] email3EntryId;
		private IList<Recipient> recipients = new List<Recipient>();
		private IList<Attachment> attachments = new List<Attachment>();
		/// <summary>
		/// Named properties found in the file are appended here in the order of the entry stream.
		/// ReadCompoundFile adds to this list without clearing it first.
		/// </summary>
		private ExtendedPropertyList extendedProperties = new ExtendedPropertyList();
		private IList<NamedPropertyEntry> namedPropertyEntries = new List<NamedPropertyEntry>();
		/// <summary>
		/// The string and multi-valued string suffixes come from StringTable and are paired with
		/// the numeric type codes that follow them.
		/// </summary>
		private string stringTypeSuffix = StringTable.aap(34006);
		private uint stringTypeCode = 30u;
		private string multiValuedStringTypeSuffix = StringTable.aap(33963);
		private uint multiValuedStringTypeCode = 4126u;
		/// <summary>
		/// Defaults to UTF-8 until a read or a caller changes it.
		/// </summary>
		private Encoding messageEncoding = Encoding.UTF8;
		/// <summary>
		/// Set only by the private constructor used for messages nested inside attachments. The
		/// public constructors leave it false.
		/// </summary>
		private bool isEmbedded;

		/// <summary>
		/// Initializes a new instance of the Message class.
		/// </summary>
		public Message()
		{
            // msg init
            storeSupportMasks.Add(StoreSupportMask.Attachments);
            // Together with the Attachments entry added just above, this adds 19 masks. A new
            // message therefore starts with every listed capability, and any change has to remove
            // entries from the list.
            storeSupportMasks.Add(StoreSupportMask.Categorize);
            storeSupportMasks.Add(StoreSupportMask.Create);
            storeSupportMasks.Add(StoreSupportMask.EntryIdUnique);
            storeSupportMasks.Add(StoreSupportMask.Html);
            storeSupportMasks.Add(StoreSupportMask.ItemProc);
            storeSupportMasks.Add(StoreSupportMask.Modify);
            storeSupportMasks.Add(StoreSupportMask.MultiValueProperties);
            storeSupportMasks.Add(StoreSupportMask.Notify);
            storeSupportMasks.Add(StoreSupportMask.Ole);
            storeSupportMasks.Add(StoreSupportMask.Pusher);
            storeSupportMasks.Add(StoreSupportMask.ReadOnly);
            storeSupportMasks.Add(StoreSupportMask.Restrictions);
            storeSupportMasks.Add(StoreSupportMask.Rtf);
            storeSupportMasks.Add(StoreSupportMask.Search);
            storeSupportMasks.Add(StoreSupportMask.Sort);
            storeSupportMasks.Add(StoreSupportMask.Submit);
            storeSupportMasks.Add(StoreSupportMask.UncompressedRtf);
            storeSupportMasks.Add(StoreSupportMask.Unicode);
        }

		/// <summary>
        /// Initializes a new instance of the Message class with a specified file path.
		/// </summary>
		/// <param name="filePath">The specified file path.</param>
		public Message(string filePath)
			: this()
		{
            // Runs after this(), so the default store-support masks are already in place before
            // the file's own properties are read.
            this.Open(filePath);
		}
        
        /// <summary>
        /// Initializes a new instance of the Message class with a specified stream.
        /// </summary>
        /// <param name="stream">The specified stream.</param>
        public Message(System.IO.Stream stream)
            : this()
        {
            // The caller keeps ownership of the stream, and this constructor neither closes nor
            // rewinds it.
            this.Open(stream);
        }

        /// <summary>
        /// Initializes a new instance of the Message class with a mime message.
        /// </summary>
        /// <param name="mimeMessage">The specified mime message.</param>
        public Message(Independentsoft.Email.Mime.Message mimeMessage)
            : this()
        {
            // Convert runs only after the default masks are added, so values it sets are applied
            // on top of those defaults.
            this.Convert(mimeMessage);
        }

        /// <summary>
		/// Opens the MSG document at the specified file path and populates the new compound file.
		/// </summary>
		/// <param name="filePath">The specified file path.</param>
        public void Open(string filePath)
        {
            // Read-only access, and the using block closes the file when Open returns or throws.
            // All parsing has to finish inside the call.
            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Open(stream);
            }
        }

        /// <summary>
        /// Opens the MSG document from the specified stream and populates the new compound file.
        /// </summary>
        /// <param name="stream">The specified stream.</param>
        public void Open(System.IO.Stream stream)
        {
            // Reading starts at the stream's current position, through CompoundFile.
            this.ReadCompoundFile(stream);
        }


        /// <summary>
        /// Reads the named-property table from the compound file, then hands the root entries and
        /// the tag map to ReadProperties.
        /// </summary>
        private void ReadCompoundFile(System.IO.Stream stream)
        {        
            Independentsoft.IO.StructuredStorage.Stream nameIdMapEntryStream = null;
            Independentsoft.IO.StructuredStorage.Stream nameIdStream = null;

            IDictionary<string, string> userPropertiesReferenceMap = null;

            uint uintPropertyNameOrStringOffset;
            ushort temp;
            ushort indexValue;
            ushort index;
            ushort statusValue;
            NamedPropertyEntry info;
            byte[] standardPropertyStreamParentBuffer = null;
            uint standardPropertyStreamSize = 0;
            string standardPropertyStringValue = "";

            License.Check();
            // Parses the structured-storage container. All of the later lookups go through
            // compoundFile.Root.
            CompoundFile compoundFile = new CompoundFile(stream);

            // The named-property storage holds three streams. By how they are used below, 0002 is
            // read as a table of 16-byte GUIDs, 0003 as 8-byte entries and 0004 as length-prefixed
            // Unicode names.
            Storage nameIdParentDictionaryEntry = (Storage)compoundFile.Root.DirectoryEntries["__nameid_version1.0"];
            Independentsoft.IO.StructuredStorage.Stream guidStream = (Independentsoft.IO.StructuredStorage.Stream)nameIdParentDictionaryEntry.DirectoryEntries["__substg1.0_00020102"];

            nameIdMapEntryStream = (Independentsoft.IO.StructuredStorage.Stream)nameIdParentDictionaryEntry.DirectoryEntries["__substg1.0_00030102"];
            nameIdStream = (Independentsoft.IO.StructuredStorage.Stream)nameIdParentDictionaryEntry.DirectoryEntries["__substg1.0_00040102"];

            // Maps a property key from MessageUtil.CreateKey to a four-digit hex tag.
            // ReadProperties gets it so it can match named-property tags in the file.
            userPropertiesReferenceMap = new Dictionary<string, string>();
            namedPropertyEntries = new List<NamedPropertyEntry>();

            // Without an entry stream, the loop is skipped and ReadProperties still gets an empty
            // map, not null.
            if (nameIdMapEntryStream != null)
            {
                byte[] dataBuffer = nameIdMapEntryStream.Buffer;
                // The count comes from the smaller of the declared size and the buffer length, so
                // a buffer padded past Size is not over-read. The division drops a trailing
                // partial entry, so 20 bytes gives 2 entries.
                uint entryCount = (uint)Math.Min((long)nameIdMapEntryStream.Size, (long)dataBuffer.Length) / 8;

                for (int i = 0; i < entryCount; i++)
                {
                    // The first 4 bytes hold either a numeric property ID or a byte offset into
                    // the string stream. Bit 0 of the next word decides which.
                    uint a = BitConverter.ToUInt32(dataBuffer, i * 8);

                    uintPropertyNameOrStringOffset = BitConverter.ToUInt32(dataBuffer,
                    (i * 8) + 4);

                    // The high 16 bits are the entry's own index. 0x8000 is added to it below to
                    // form the property tag.
                    temp = (ushort)(uintPropertyNameOrStringOffset >> 16);
                    // Shifting left then right by 16 inside uint arithmetic keeps only the low 16
                    // bits. For a second word of 0x00050009, temp is 5 and indexValue is 9.
                    indexValue = (ushort)(uintPropertyNameOrStringOffset << 16 >> 16);

                    // Bits 1 to 15 select the property set. With indexValue 9 this is 4, which
                    // points to GUID slot 1 below.
                    index = (ushort)(indexValue >> 1);

                    //bit 0 indicates whether the property will be identified by a string or uint.
                    statusValue = (ushort)(indexValue << 15);

                    // Made fresh for each entry, so fields from a string entry never leak into the
                    // next numeric one.
                    info = new NamedPropertyEntry();

                    if (statusValue == 0)
                    {
                        // An ID of 0 is stored but later fails both the Id > 0 and Name checks, so
                        // such an entry gets no map key and no extended property.
                        info.Id = a;
                        info.Type = NamedPropertyType.HasIdentifier;
                    }
                    else
                    {
                        // nameIdStream is only touched for string entries, so a file with only
                        // numeric entries never reads it.
                        standardPropertyStreamParentBuffer = nameIdStream.Buffer;

                        // The 4-byte length prefix has to fit inside the buffer before it is read.
                        if ((long)a + 4 > standardPropertyStreamParentBuffer.Length)
                        {
                            throw new InvalidDataException("Invalid named property string offset.");
                        }

                        int propertyNameAndStringStreamOffset = (int)a;

                        standardPropertyStreamSize = BitConverter.ToUInt32(standardPropertyStreamParentBuffer, propertyNameAndStringStreamOffset);

                        // The name must also fit. With offset 8 and length 10, bytes 12 to 21 are
                        // decoded, so the buffer needs at least 22 bytes. The long arithmetic
                        // keeps a huge length from wrapping round.
                        if ((long)propertyNameAndStringStreamOffset + 4 + standardPropertyStreamSize > standardPropertyStreamParentBuffer.Length)
                        {
                            throw new InvalidDataException("Invalid named property string length.");
                        }

                        // The length is in bytes of UTF-16 text, so 10 bytes decodes to 5
                        // characters. An odd length leaves a trailing byte that GetString handles
                        // by its own rules.
                        standardPropertyStringValue = Encoding.Unicode.GetString(standardPropertyStreamParentBuffer, propertyNameAndStringStreamOffset + 4, (int)standardPropertyStreamSize);

                        info.Name = standardPropertyStringValue;
                        info.Type = NamedPropertyType.HasKeyName;
                    }

                    // Index 1 selects the MAPI set and index 2 the public-strings set. Higher
                    // values point into the GUID stream. Index 0 leaves PropertySet unset.
                    if (index == 1)
                    {
                        info.PropertySet = StandardPropertySet.Mapi;
                    }
                    else if (index == 2)
                    {
                        info.PropertySet = StandardPropertySet.PublicStrings;
                    }
                    else if (index > 2)
                    {
                        // GUID slots start at index 3, so index 3 reads bytes 0 to 15 and index 4
                        // reads bytes 16 to 31.
                        int offset = index - 0x0003;
                        byte[] guidBuffer = guidStream.Buffer;

                        // Checked in long, so a large index cannot overflow before the bounds
                        // test.
                        if ((long)offset * 16 + 16 > guidBuffer.Length)
                        {
                            throw new InvalidDataException("Invalid named property GUID index.");
                        }

                        // Copied into a new array, so each entry owns its GUID bytes, separate
                        // from the stream buffer.
                        byte[] guid = new byte[16];
                        Array.Copy(guidBuffer, offset * 16, guid, 0, 16);

                        info.PropertySet = guid;
                    }

                    // Numeric IDs are keyed before names here, the opposite of the loop below.
                    // Only one of Id and Name is set for an entry read here, so the two orders
                    // agree for this data.
                    if (info.Id > 0)
                    {
                        string key = MessageUtil.CreateKey(info.Id, info.PropertySet);
                        // For temp 5 this gives "8005", and for temp 0x7FFF it gives "FFFF". The
                        // 0x8000 offset puts every named-property tag in the upper half of the
                        // 16-bit range.
                        string value = string.Format("{0:X4}", 0x8000 + temp);
                        // When two entries make the same key, the first one's tag is kept and
                        // later ones are ignored.
                        if (!userPropertiesReferenceMap.ContainsKey(key))
                        {
                            userPropertiesReferenceMap.Add(key, value);
                        }
                    }
                    else if (info.Name != null)
                    {
                        string key = MessageUtil.CreateKey(info.Name, info.PropertySet);
                        string value = string.Format("{0:X4}", 0x8000 + temp);
                        if (!userPropertiesReferenceMap.ContainsKey(key))
                        {
                            userPropertiesReferenceMap.Add(key, value);
                        }
                    }

                    // Every decoded entry is kept, even one that got no map key, so positions here
                    // still follow the entry stream.
                    namedPropertyEntries.Add(info);

                }
            }
            

            // Named entries are checked before numeric ones. An entry with a string name becomes a
            // name-based property, even if Id was set.
            for (int i = 0; i < namedPropertyEntries.Count; i++)
            {
                // Goes over the list built just above. If no entry stream was found, the list is
                // empty and nothing is added.
                NamedPropertyEntry mapInfo = namedPropertyEntries[i];
                if (mapInfo.Name != null)
                {
                    ExtendedPropertyName name = new ExtendedPropertyName(mapInfo.Name, mapInfo.PropertySet);
                    ExtendedProperty extendedProperty = new ExtendedProperty(name);
                    extendedProperties.Add(extendedProperty);
                }
                else if (mapInfo.Id > 0)
                {
                    // The uint ID is cast to int, so IDs above int.MaxValue become negative values
                    // here.
                    ExtendedPropertyId id = new ExtendedPropertyId((int)mapInfo.Id, mapInfo.PropertySet);
                    ExtendedProperty extendedProperty = new ExtendedProperty(id);
                    extendedProperties.Add(extendedProperty);
                }
            }

            // Only now are the property streams read. This order lets ReadProperties resolve
            // 0x8000-range tags through the map that was just built.
            this.ReadProperties(compoundFile.Root.DirectoryEntries, userPropertiesReferenceMap);
        }
        
        /// <summary>
        /// Does not chain to this(), so an embedded message starts with an empty store-support
        /// list. It also reads no named-property table of its own.
        /// </summary>
        private Message(DirectoryEntryList parentDictionaryEntry, bool isAttachment)
        {
            this.isEmbedded = isAttachment;
            ReadDirectoryEntries(parentDictionaryEntry);     
        }
        
        private void ReadDirectoryEntries(DirectoryEntryList parentDictionaryEntry)
        {
            // Passes a null map rather than an empty one. ReadProperties therefore has to cope
            // with null when reading embedded messages.
            this.ReadProperties(parentDictionaryEntry, null);                    
        }
    }


}
