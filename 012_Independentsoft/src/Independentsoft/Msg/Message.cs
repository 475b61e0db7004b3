/*
 * Holds the state of a mail-style message item, with fields for mail, appointment, task, note,
 * journal and contact data, and loads it from a structured-storage compound file, from a stream,
 * or from a parsed MIME message. The public constructors chain to the parameterless one, which
 * seeds the store support masks. File opening then runs through Open(string), Open(Stream) and
 * LoadFromStream. LoadFromStream parses the named-property mapping storage into a list of
 * PropertyValue entries, a set of extended properties and a key-to-stream-name dictionary, and
 * only then passes the root directory and that dictionary to LoadMessageProperties. Messages
 * nested inside another storage use a private constructor that loads from a given directory entry
 * list without a name map.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Independentsoft.IO.StructuredStorage;

namespace Independentsoft.Msg
{
	public partial class Message
	{
        private IDictionary<string, NamedProperty> namedProperties;

        /// <summary>
        /// Starts from a string-table value, so a newly built Message already carries a message
        /// class before anything is loaded.
        /// </summary>
        private string messageClassText = StringTable.aap(34013);
	    private string subject;
	    private string body;
	    private string bodyHtml;
	    private string categories;
	    private string conversationTopic;
	    private string conversationIndex;
	    private string internetMessageId;
	    private string inReplyTo;
	    private string normalizedSubject;
	    private string bodyText;
	    private byte[] rtfCompressed;
	    private byte[] bodyBinary;
	    private byte[] changeKeyData;
	    private byte[] entryIdData;
	    private byte[] iconData;
	    private byte[] readReceiptSearchKeyData;
	    private DateTime creationTime;
	    private DateTime lastModificationTime;
	    private DateTime clientSubmitTime;
	    private DateTime clientSubmitTimeValue;
	    private DateTime deferredDeliveryTimeValue;
	    private DateTime providerSubmitTimeValue;
	    private DateTime reportTimeValue;
	    private string reportTextValue;
	    private string creatorNameValue;
	    private string displayTo;
	    private string displayCc;
	    private string displayBcc;
	    private string internetReferencesValue;
	    private uint flagsValue;
	    private uint iconIndex;
	    private uint responseFlagsValue;
	    private uint accessLevel;
	    private byte[] conversationIndex2;
	    private bool isHidden;
	    private bool hasAttachmentsFlag;
	    private bool isDraft;
	    private bool disableFullFidelity;
	    private bool hasAttachment;
	    private bool isDeliveryReceiptRequested;
	    private bool isReadReceiptRequested;
	    private bool deliveryReportRequested;
	    private byte[] bodyHtml2;
        /// <summary>
        /// These enum fields start at their None members explicitly, so a fresh Message reports no
        /// sensitivity, importance, priority, flag status or object type until they are assigned.
        /// </summary>
        private Sensitivity sensitivity = Sensitivity.None;
        private Importance importance = Importance.None;
        private Priority priority = Priority.None;
	    private FlagIcon flagIcon;
        private FlagStatus flagStatus = FlagStatus.None;
        private ObjectType objectType = ObjectType.None;
        private string flagRequest;
        private string receivedRepresentingEmailAddress;
        private byte[] attachmentTableData;
        private string displayNameText;
        private byte[] receivedRepresentingSearchKey;
        private string ownerName;
        private string ownerEmail;
        private byte[] ownerData;
        private string phoneticText;
        private byte[] phoneticData;
        private string nickname;
        private string givenNameText;
        private string senderSmtpAddress;
        private byte[] initialsData;
        private string middleNameText;
        private byte[] middleNameData;
        private string senderFromAddressType;
        private string departmentText;
        private string companyText;
        private byte[] logoData;
        private string locationText;
        private byte[] photoData;
        private string homePhoneText;
        private DateTime lastVerbExecutionTimeValue;
        private LastVerbExecuted lastVerbExecuted;
        /// <summary>
        /// Collection fields start as empty lists rather than null, so a new instance can be
        /// enumerated or added to without a null check.
        /// </summary>
        private IList<MessageFlag> messageFlags = new List<MessageFlag>();
        private IList<StoreSupportMask> storeSupportMasks = new List<StoreSupportMask>();
        private string lastVerbText;
        private uint lastVerbValue;
        private DateTime commonStartTime;
        private DateTime commonEndTime;
        private DateTime dueTime;
        private bool isAllDayEvent;
        private DateTime dateCompletedTime;
        private uint percentComplete;
        private IList<string> categoryList = new List<string>();
        private IList<string> contactNames = new List<string>();
        private IList<string> ignoredList = new List<string>();
        private string billingInformation;
        private string mileage;
        private string locationNames;
        private bool isPrivate;
        private bool isMeeting;
        private bool isResponseRequested;
        private bool isPrivate2;
        private string internetAccountName;
        private DateTime appointmentStartTime;
        private DateTime appointmentEndTime;
        private bool isAllDayEvent2;
        private string contactName;
        private BusyStatus busyStatus = BusyStatus.None;
        private MeetingStatus meetingStatus = MeetingStatus.None;
        private ResponseStatus responseStatus = ResponseStatus.None;
        private RecurrenceType recurrenceType = RecurrenceType.None;
        private string appointmentMessageClass;
        private string contactPhone;
        private string contactUrl;
        /// <summary>
        /// Internal rather than private, so other types in the same assembly can read or set the
        /// recurrence pattern directly.
        /// </summary>
        internal RecurrencePattern recurrencePattern;
        private byte[] guid;
        /// <summary>
        /// Starts at -1 rather than 0, so an untouched label can be told apart from a label whose
        /// value is 0.
        /// </summary>
        private int label = -1;
        private uint duration;
        private DateTime occurrenceStartTime;
        private DateTime occurrenceEndTime;
        private string owner;
        private string delegator;
        private double percentComplete2;
        private uint actualWork;
        private uint taskSize;
        private bool isTaskComplete;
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
        private string assistantName;
        private string assistantPhone;
        private string displayName;
        private string displayNamePrefix;
        private string childrenNames2;
        private string generation;
        private string anniversaryText;
        private string birthdayText;
        private string hobbies;
        private string homePhone2;
        private string homeAddressCity;
        private string accountName;
        private string customerId;
        private string governmentId;
        private string homeAddressState;
        private string homeAddressStreet;
        private string callbackNumber;
        private string homePhone;
        private string carPhoneNumber;
        private string isdn;
        private string managerName;
        private string businessPhoneNumber;
        private string business2PhoneNumber;
        private string businessFaxNumber;
        private string homePhone2Number;
        private string homeFaxNumber;
        private string otherAddressPostalCode;
        private string companyMainPhone2;
        private string otherAddressStreet;
        private string assistantPhoneNumber;
        private string pager;
        private string personalHomePage;
        private string postalAddress;
        private string businessAddressCountry;
        private string businessAddressCity;
        private string businessAddressPostalCode;
        private string businessAddressPostOfficeBox;
        private string businessAddressState;
        private string businessAddressStreet;
        private string homeCountry;
        private string otherStreet;
        private string otherCity;
        private string otherState;
        private string otherPostalCode;
        private string otherCountry;
        private string jobTitle;
        private string companyNameText;
        private string officeLocation;
        private DateTime lastModifiedDate;
        private Gender gender = Gender.None;
        private SelectedMailingAddress selectedMailingAddress = SelectedMailingAddress.None;
        private bool contactHasPicture;
        private string bccNames;
        private string ccNames;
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
        private string deferredDeliveryText;
        private string email2Type;
        private string email3Type;
        private byte[] email1EntryId;
        private byte[] email2EntryId;
        private byte[] email3EntryId;
        /// <summary>
        /// These three collections start empty; LoadFromStream appends one ExtendedProperty to
        /// extendedProperties for each mapping entry that has a name or a nonzero id.
        /// </summary>
        private IList<Recipient> recipients = new List<Recipient>();
        private IList<Attachment> attachments = new List<Attachment>();
        private ExtendedPropertyList extendedProperties = new ExtendedPropertyList();
        
        /// <summary>
        /// Raw named-property mapping entries; LoadFromStream replaces this with a new list before
        /// parsing, so each load starts from an empty list.
        /// </summary>
        private IList<PropertyValue> properties = new List<PropertyValue>();

        /// <summary>
        /// Default charset, flags, code page and encoding for a new Message; the code page is held
        /// both as text and as a number.
        /// </summary>
        private string defaultCharsetText = StringTable.aap(34006);
		private uint defaultFlagsValue = 30u;
		private string defaultCodepageText = StringTable.aap(33963);
		private uint defaultCodepage = 4126u;
        private Encoding defaultEncoding = Encoding.UTF8;
        /// <summary>
        /// Set only by the private constructor for messages nested in another message's storage;
        /// the public constructors leave it false.
        /// </summary>
        private bool isEmbedded;

        /// <summary>
        /// Adds 19 store support masks. Every public constructor chains here first, but the private
        /// embedded-message constructor does not, so embedded messages keep an empty mask list.
        /// </summary>
        public Message()
        {
            storeSupportMasks.Add(StoreSupportMask.Attachments);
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
        /// Initializes instance of Message class.
        /// </summary>
        /// <param name="filePath">Path to file you want to open.</param>
        public Message(string filePath):this()
        {
            // Runs after this() has seeded the masks; the file is opened, parsed and closed within
            // this call.
            Open(filePath);
        }

        /// <summary>
        /// Initializes instance of Message class.
        /// </summary>
        /// <param name="stream">Message stream.</param>
        public Message(System.IO.Stream stream)
            : this()
        {
            // Reads from the caller's stream without closing it, so the caller keeps ownership of
            // the stream.
            Open(stream);
        }

        /// <summary>
        /// Initializes instance of Message class.
        /// </summary>
        /// <param name="mimeMessage">Independentsoft.Email.Mime.Message instance.</param>
        public Message(Email.Mime.Message mimeMessage)
            : this()
        {
            // Fills the message from an already parsed MIME message instead of a compound file,
            // after the default masks are in place.
            PopulateFromMime(mimeMessage);
        }

        /// <summary>
        /// Opens specified file.
        /// </summary>
        /// <param name="filePath">Path to the file you want to open.</param>
        public void Open(string filePath)
		{
			// FileMode.Open with read-only access means a missing file throws instead of being
			// created; the using block closes the file when parsing returns or throws.
			using (System.IO.Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
			{
				Open(stream);
			}
		}

        /// <summary>
        /// Opens from stream.
        /// </summary>
        /// <param name="stream">The stream from which you want to open.</param>
		public void Open(System.IO.Stream stream) 
		{
			// Adds no dispose or reset of the stream; all parsing happens in LoadFromStream.
			LoadFromStream(stream);
		}

        /// <summary>
        /// The named-property mapping is parsed first because the dictionary it produces is passed
        /// to LoadMessageProperties at the end to locate the stream for each named property.
        /// </summary>
        void LoadFromStream(System.IO.Stream stream)
        {
            TrialExpiryChecker.Check();

            CompoundFile compoundFile = new CompoundFile(stream);
            // Looks up the mapping storage in the root by name, then its GUID table, entry table
            // and name-string streams; each of those three streams is null-checked before use
            // below.
            Storage nameIdStorage = (Storage)compoundFile.Root.DirectoryEntries[StringTable.aap(33952)];
            Independentsoft.IO.StructuredStorage.Stream guidStream = (Independentsoft.IO.StructuredStorage.Stream)nameIdStorage.DirectoryEntries[StringTable.aap(33972)];
            Independentsoft.IO.StructuredStorage.Stream entryStream = (Independentsoft.IO.StructuredStorage.Stream)nameIdStorage.DirectoryEntries[StringTable.aap(33945)];
            Independentsoft.IO.StructuredStorage.Stream stringStream = (Independentsoft.IO.StructuredStorage.Stream)nameIdStorage.DirectoryEntries[StringTable.aap(34670)];
            // Maps a key built from a property's id or name plus its property set to the name of
            // the stream that holds that property.
            IDictionary<string, string> dictionary = new Dictionary<string, string>();
            properties = new List<PropertyValue>();

            if (entryStream != null)
            {
                // Each mapping entry is 8 bytes. The count is capped at the real buffer length so
                // a larger declared Size can't drive reads past the end; for example, Size 40 with
                // a 32-byte buffer gives 5, capped to 4.
                uint count = (uint)entryStream.Size / 8;
                byte[] buffer = entryStream.Buffer;

                if (count > buffer.Length / 8)
                {
                    count = (uint)(buffer.Length / 8);
                }

                for (int i = 0; i < count; i++)
                {
                    // The first 4 bytes hold a numeric id or, for string-named entries, a byte
                    // offset into the string stream. The next 4 pack the property index in the
                    // high 16 bits and the GUID index plus a kind bit in the low 16.
                    uint nameOrId = BitConverter.ToUInt32(buffer, i * 8);
                    uint indexAndKind = BitConverter.ToUInt32(buffer, i * 8 + 4);
                    ushort propertyIndex = (ushort)(indexAndKind >> 16);
                    // Example: indexAndKind 0x00050007 gives propertyIndex 5 and guidAndKind 7, so
                    // guidIndex is 3 and kind is (ushort)(7 << 15) = 0x8000. The shift keeps only
                    // the lowest bit, moved to bit 15, so kind is 0 for numeric entries and 0x8000
                    // for string-named ones.
                    ushort guidAndKind = (ushort)(indexAndKind << 16 >> 16);
                    ushort guidIndex = (ushort)(guidAndKind >> 1);
                    ushort kind = (ushort)(guidAndKind << 15);

                    PropertyValue property = new PropertyValue();

                    if (kind == 0)
                    {
                        // Numeric entry: the first word is taken directly as the property id.
                        property.Id = nameOrId;
                        property.Type = PropertyIdKind.Numeric;
                    }
                    else
                    {
                        // String entry: the first word is an offset into the string stream, where
                        // a 4-byte length is followed by that many bytes of UTF-16LE name.
                        byte[] stringBuffer = stringStream != null ? stringStream.Buffer : null;

                        // If the string stream is missing or the offset leaves no room for the
                        // 4-byte length, the entry is skipped with continue, so it never reaches
                        // properties or the dictionary.
                        if (stringBuffer == null || stringBuffer.Length < 4 || nameOrId > stringBuffer.Length - 4)
                        {
                            continue;
                        }

                        int offset = (int)nameOrId;
                        uint length = BitConverter.ToUInt32(stringBuffer, offset);

                        // A length that runs past the buffer end also skips the entry; for
                        // example, with a 100-byte buffer and offset 90 at most 6 name bytes fit,
                        // so a length of 8 is skipped.
                        if (length > stringBuffer.Length - offset - 4)
                        {
                            continue;
                        }

                        // The length counts bytes, not characters, so a 10-byte length gives a
                        // 5-character name.
                        string propertyName = Encoding.Unicode.GetString(stringBuffer, offset + 4, (int)length);
                        property.Name = propertyName;
                        property.Type = PropertyIdKind.String;
                    }

                    // GUID index 1 and 2 select built-in property sets, and higher indexes point
                    // into the GUID stream; index 0 assigns no Data.
                    if (guidIndex == 1)
                    {
                        property.Data = StandardPropertySet.Mapi;
                    }
                    else if (guidIndex == 2)
                    {
                        property.Data = StandardPropertySet.PublicStrings;
                    }
                    else if (guidIndex > 2)
                    {
                        // GUID stream entries are 16 bytes each and numbering starts at index 3,
                        // so guidIndex 5 reads bytes 32 to 47; a missing stream or an index past
                        // its end skips the entry.
                        int guidPosition = guidIndex - 3;
                        byte[] guids = guidStream != null ? guidStream.Buffer : null;

                        if (guids == null || guidPosition * 16 + 16 > guids.Length)
                        {
                            continue;
                        }

                        // Copies the 16 bytes into a new array, so the property holds its own GUID
                        // bytes rather than the stream buffer.
                        byte[] guidBytes = new byte[16];
                        Array.Copy(guids, guidPosition * 16, guidBytes, 0, 16);
                        property.Data = guidBytes;
                    }

                    // A nonzero numeric id is keyed by id and property set; failing that, a name
                    // is keyed by name and property set. A numeric entry with id 0 gets no
                    // dictionary key.
                    if (property.Id > 0)
                    {
                        string key = MimeCodec.FormatEntryId(property.Id, property.Data);
                        // The stream name is formatted from 32768 plus the entry's property index;
                        // for example, index 5 gives 32773.
                        string streamName = string.Format(StringTable.aap(34675), 32768 + propertyIndex);

                        // When two entries produce the same key, the first entry's stream name is
                        // kept and later ones are ignored.
                        if (!dictionary.ContainsKey(key))
                        {
                            dictionary.Add(key, streamName);
                        }
                    }
                    else if (property.Name != null)
                    {
                        string key = MimeCodec.FormatEntryIdFromString(property.Name, property.Data);
                        string streamName = string.Format(StringTable.aap(34675), 32768 + propertyIndex);

                        if (!dictionary.ContainsKey(key))
                        {
                            dictionary.Add(key, streamName);
                        }
                    }

                    // Added even when no key was made, such as for a numeric entry with id 0.
                    properties.Add(property);
                }
            }

            // Turns each parsed entry into an ExtendedProperty, checking Name before Id, the
            // reverse of the dictionary step above; entries with neither a name nor a nonzero id
            // add nothing.
            foreach (PropertyValue property in properties)
            {
                if (property.Name != null)
                {
                    ExtendedPropertyName name = new ExtendedPropertyName(property.Name, property.Data);
                    ExtendedProperty extendedProperty = new ExtendedProperty(name);
                    extendedProperties.Add(extendedProperty);
                }
                else if (property.Id > 0)
                {
                    ExtendedPropertyId id = new ExtendedPropertyId((int)property.Id, property.Data);
                    ExtendedProperty extendedProperty = new ExtendedProperty(id);
                    extendedProperties.Add(extendedProperty);
                }
            }

            // Only after the map is complete are the root directory entries passed to
            // LoadMessageProperties together with it.
            LoadMessageProperties(compoundFile.Root.DirectoryEntries, dictionary);
        }

        /// <summary>
        /// Builds a message from a directory entry list nested inside another storage. It does not
        /// chain to this(), so storeSupportMasks stays empty, and isEmbedded is set before loading
        /// starts.
        /// </summary>
        private Message(DirectoryEntryList directoryEntryList, bool embedded)
        {
            this.isEmbedded = embedded;
            LoadFromDirectory(directoryEntryList);
        }

        private void LoadFromDirectory(DirectoryEntryList directoryEntryList)
        {
            // Passes null instead of a name map, so no named-property mapping is parsed or
            // supplied for this directory.
            LoadMessageProperties(directoryEntryList, null);
        }
    }
}
