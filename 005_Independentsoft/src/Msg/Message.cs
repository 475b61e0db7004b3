/*
 * Loads a message (.msg) compound file into a Message object, whose private fields hold message,
 * contact, task and appointment properties. The public constructors first run the parameterless
 * constructor, which fills the store support masks, and then parse a file path or a stream, or
 * convert a MIME message. Parsing flows from Open(path) to Open(stream) to Load. Load decodes the
 * named-property mapping in the __nameid_version1.0 storage into a tag list, a key-to-ID
 * dictionary and extended property entries, then passes the root entries and that dictionary to
 * LoadData. The private constructor, used for embedded messages, skips the mapping and passes a
 * null dictionary instead.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

using Independentsoft.IO.StructuredStorage;

namespace Independentsoft.Msg
{
    /// <summary>
    /// Represents message (.msg) file format.
    /// </summary>
    public partial class Message
    {
        private IDictionary<string, NamedPropertyEntry> extendedPropertyNames;

        /// <summary>
        /// Starts as an empty string, while most other string fields stay null until loading
        /// assigns them.
        /// </summary>
        private string conversationTopic = string.Empty;
        private string conversationIndex;
        private string displayBcc;
        private string displayCc;
        private string displayTo;
        private string internetCodePage;
        private string lastModifierName;
        private string lastModifierEmailAddress;
        private string lastModifierAddressType;
        private string internetMessageId;
        private string inReplyTo;
        private byte[] internetReferencesAsBytes;
        private byte[] newsgroupNameAsBytes;
        private byte[] nntpPostOutboundAsBytes;
        private byte[] replicaListAsBytes;
        private byte[] receivedByDxmdAsBytes;
        private byte[] arrivalTimeAsBytes;
        private DateTime clientSubmitTime;
        private DateTime deliveryTime;
        private DateTime lastModificationTime;
        private DateTime creationTime;
        private DateTime lastAccessTime;
        private DateTime expiryTime;
        private DateTime replyTime;
        private string deliveryReportCorrelation;
        private string senderName;
        private string senderEntryId;
        private string senderEmailAddress;
        private string senderAddressType;
        private string senderSearchKey;
        private uint senderFlags;
        private uint senderAddressBookType;
        private uint senderTypeId;
        private uint senderDisplayType;
        private byte[] senderCertificateAsBytes;
        private bool senderAdministrativeUnit;		
        private bool senderMailActive;         
        private bool senderMailPublic;         
        private  bool senderObjectProtrection;          
        private bool senderRecipientProtection;				
        private bool senderSubOrdinate;					
        private bool senderSubOrdinateByDefault;
        private bool senderAutoAdministative;		
        private byte[] senderEntryId2AsBytes;
        /// <summary>
        /// These enum-typed fields start at their None member and keep it unless loading assigns
        /// another value.
        /// </summary>
        private Sensitivity sensitivity = Msg.Sensitivity.None;
        private Importance importance = Msg.Importance.None;
        private Priority priority = Msg.Priority.None;
        private  FlagIcon followupIcon;
        private FlagStatus flag = Msg.FlagStatus.None;
        private ObjectType objectType = Msg.ObjectType.None;
        private string senderSimpleDisplayName;
        private string translateSubjectPrefix;
        private byte[] receivedByEntryId2AsBytes;
        private string receivedByName;
        private byte[] receivedBySearchKeyAsBytes;
        private string receivedByEmailAddress;
        private string receivedByAddressType;
        private byte[] originalSenderEntryIdAsBytes;
        private string originalSenderName;
        private byte[] originalSenderSearchKeyAsBytes;
        private string originalSenderEmailAddress;
        private string originalSenderAddressType;
        private string originalAuthorName;
        private byte[] originalMessageClassAsBytes;
        private string originalSubject;
        private byte[] transportMessageHeadersAsBytes;
        private string originalDisplayBcc;
        private string originalDisplayCc;
        private string originalDisplayTo;
        private byte[] originalBodyAsBytes;
        private string resentRepresentingName;
        private byte[] resentRepresentingEntryId2AsBytes;
        private string replyRecipientName;
        private DateTime receivedTime;
        private LastVerbExecuted lastVerbExecuted;
        /// <summary>
        /// Created empty when the object is built, so these collections exist before any loading
        /// runs.
        /// </summary>
        private IList<MessageFlag> messageFlags = new List<MessageFlag>();
        /// <summary>
        /// Stays empty until the public parameterless constructor adds its default masks.
        /// </summary>
        private IList<StoreSupportMask> storeSupportMasks = new List<StoreSupportMask>();
        private string messageDeliveryId;
        private uint lastVerbExecutionTime;
        private DateTime acceptLanguageAsDateTime;
        private DateTime contentLanguageAsDateTime;
        private DateTime messageCodepageAsDateTime;
        private bool relatedMessageSearchKey;
        private DateTime newsgroupNameAsDateTime;
        private uint originalMessageClass;
        private IList<string> categories = new List<string>();
        private IList<string> to = new List<string>();
        private IList<string> cc = new List<string>();
        private string parentMessageFolderIdAsString;
        private string responseMethod;
        private string displayName;
        private bool isRead;
        private bool isPrivate;
        private bool isReminderSet;
        private bool isAppointmentInformationPropagated;
        private string appointmentAutocompleteHideString;
        private DateTime nntpArticleReceivedTimeStamp;
        private DateTime creatorTimeAsDateTime;
        private bool isAutoForwardedMessage;
        private string recurring;
        private BusyStatus busyStatus = Msg.BusyStatus.None;
        private MeetingStatus meetingStatus = Msg.MeetingStatus.None;
        private ResponseStatus responseStatus = Msg.ResponseStatus.None;
        private RecurrenceType recurrence = Msg.RecurrenceType.None;
        private string numberPropertyForArrayIndex;
        private string speed;
        private string mileage;
        internal RecurrencePattern recurrencePattern;
        private byte[] timeZoneStructAsBytes;
        private int recurrenceInteger = -1;
        private uint timeZoneDescriptionOffset;
        private DateTime appointmentStartForAutoSchedulingAsDateTime;
        private DateTime appointmentEndForAutoSchedulingAsDateTime;
        private string responseText;
        private string recurrenceType;
        private double gwart;
        private uint deferredSendNumber;
        private uint deferredSendUnits;
        private bool safeSenderProps;
        private bool signatureConfigured;
        private DateTime deferredSendTime;
        private TaskStatus taskStatus = Msg.TaskStatus.None;
        private TaskOwnership taskOwnership = Msg.TaskOwnership.None;
        private TaskDelegationState taskDelegationState = Msg.TaskDelegationState.None;
        private uint expiryNumber;
        private uint expiryUnits;
        private uint gwtype;
        private uint gwadmn;
        private NoteColor noteColor = Msg.NoteColor.None;
        private DateTime taskStart;
        private DateTime taskDue;
        private string contactLinkName;
        private string contactLinkEntry;
        private uint contactLinkSearchKey;
        private DateTime taskLastUpdate;
        private IList<string> contacts = new List<string>();
        private string mailboxOwnerEmailAddress;
        private string mailboxOwnerName;
        private string internetAccountName;
        private string internetAccountStamp;
        private string instantMessagingAddress;
        private string department;
        private string middleName;
        private string givenName;
        private string surname;
        private string displayNamePrefix;
        private string generation;
        private string initials;
        private string language;
        private string profession;
        private string postalAddress;
        private string location;
        private string title;
        private string postalCode;
        private string personalHomePage;
        private string managerName;
        private string fileUnderList;
        private string fileUnder;
        private string nickname;
        private string callbackTelephoneNumber;
        private string carTelephoneNumber;
        private string businessTelephoneNumber;
        private string business2TelephoneNumber;
        private string mms;
        private string assistantTelephoneNumber;
        private string homeTelephoneNumber;
        private string home2TelephoneNumber;
        private string isdnTelephoneNumber;
        private string assistant;
        private string otherTelephone;
        private string telexNumber;
        private string ttytddPhone;
        private string companyMainPhone;
        private string primaryFaxTelephoneNumber;
        private string businessFaxTelephoneNumber;
        private string homeFaxTelephoneNumber;
        private string otherFaxTelephoneNumber;
        private string pagerTelephoneNumber;
        private string primaryTelephoneNumber;
        private string primarySmtpAddress;
        private string senderSmtpAddress;
        private string fullName;
        private string homeAddress;
        private string workAddress;
        private string otherAddress;
        private string secondaryEmailAddress;
        private string completeName;
        private string icqId;
        private string googleTalkId;
        private string yahooId;
        private string msnId;
        private string skypeId;
        private string details;
        private string optionsFlag;
        private string timeInNewsgroup;
        private string subjectFlags;
        private DateTime birthday;
        private Gender gender = Msg.Gender.None;
        private SelectedMailingAddress selectedMailingAddress = Msg.SelectedMailingAddress.None;
        private bool enabled;
        private string homeAddressCity;
        private string homeAddressCountry;
        private string homeAddressPostalCode;
        private string homeAddressPostOfficeBox;
        private string homeAddressStreet;
        private string homeAddressStateOrProvince;
        private string workAddressCity;
        private string workAddressCountry;
        private string workAddressPostalCode;
        private string workAddressPostOfficeBox;
        private string workAddressStreet;
        private string workAddressStateOrProvince;
        private string otherAddressCity;
        private string otherAddressCountry;
        private string otherAddressPostalCode;
        private string otherAddressPostOfficeBox;
        private string otherAddressStreet;
        private string otherAddressStateOrProvince;
        private byte[] rtfCompressedAsBytes;
        private byte[] roamingBinaryAsBytes;
        private byte[] contactPictureAsBytes;
        private IList<Recipient> recipients = new List<Recipient>();
        private IList<Attachment> attachments = new List<Attachment>();
        /// <summary>
        /// Load appends one entry for each named property tag that has a name or a positive
        /// identifier.
        /// </summary>
        private ExtendedPropertyList extendedPropertyList = new ExtendedPropertyList();
        /// <summary>
        /// Load replaces this list with a fresh one and adds one tag per 8-byte record of the entry
        /// stream.
        /// </summary>
        private IList<NamedPropertyTag> propertyTags = new List<NamedPropertyTag>();
        private string streamName = String.Empty;
        private uint propertyDefinitionsStreamFlags = 0x1e;
        /// <summary>
        /// Uses the prefix that the .msg format gives to property stream and storage names.
        /// </summary>
        private string storageName = "__substg1.0_";
        private uint recipientStorageFlags =0x0000101E;
        /// <summary>
        /// Defaults to UTF-8.
        /// </summary>
        private System.Text.Encoding encoding = System.Text.Encoding.UTF8;
        /// <summary>
        /// Set only by the private constructor, so it is false for messages created through the
        /// public constructors.
        /// </summary>
        private bool isAttachment;

        /// <summary>
        /// Creates a new Message instance.
        /// </summary>
        public Message()
        {
            // Adds 19 default masks. Only constructors that chain to this() get them, so an
            // embedded message built by the private constructor keeps an empty list.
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
        /// Creates a new Message instance and parse data from the specified file.
        /// </summary>
        public Message(string filePath) : this()
        {
            // Runs after this(), so the default masks are in place before parsing. Any exception
            // from Open propagates out of the constructor.
            this.Open(filePath);
        }

        /// <summary>
        /// Creates a new Message instance and parse data from the specified stream.
        /// </summary>
        public Message(System.IO.Stream stream)  : this()
        {
            // The stream is read but not disposed here, so it stays owned by the caller.
            this.Open(stream);
        }

        /// <summary>
        /// Creates a new Message instance and convert the specified mime message.
        /// </summary>
        public Message(Independentsoft.Email.Mime.Message mimeMessage) : this()
        {
            this.FromMimeMessage(mimeMessage);
        }

        /// <summary>
        /// Open and parse data from the specificed file.
        /// </summary>
        /// <param name="filePath">File path to parse data from.</param>
        public void Open(string filePath)
        {
            // FileMode.Open requires the file to already exist. The using block closes the file
            // after parsing, even when parsing throws.
            using (System.IO.Stream input = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Open(input);
            }
        }

        /// <summary>
        /// Open and parse data from the specificed stream.
        /// </summary>
        /// <param name="stream">File stream to parse data from.</param>
        public void Open(System.IO.Stream stream)
        {
            // Does not dispose the stream, so the caller still owns it.
            Load(stream);
        }

        private void Load (System.IO.Stream stream)
        {
            LibraryInitializer.Initialize();

            // Parses the structured storage held in the stream, and its Root gives access to the
            // top-level entries.
            CompoundFile compoundFile = new CompoundFile(stream);

            // The cast and the next line assume the root contains this storage and that the entry
            // is a storage, not a stream.
            Storage root = (Storage)compoundFile.Root.DirectoryEntries["__nameid_version1.0"];

            DirectoryEntryList directoryEntries = null;
            Independentsoft.IO.StructuredStorage.Stream substreamPropertyStream180000 = null;
            Independentsoft.IO.StructuredStorage.Stream substreamPropertyStreamVariableLength = null;

            //storage __nameid_version1.0
            directoryEntries = root.DirectoryEntries;

            // Holds 16-byte GUIDs that are referenced by GUID indexes of 3 and up.
            Independentsoft.IO.StructuredStorage.Stream substreamPropertyStreamGuid = (Independentsoft.IO.StructuredStorage.Stream)directoryEntries[StructuredStorageConstants.SubStreamPropertyStreamGuid.name];

            // Holds the 8-byte mapping records. Each record is a 4-byte identifier or string
            // offset followed by 4 bytes of packed index fields.
            substreamPropertyStream180000 = (Independentsoft.IO.StructuredStorage.Stream)directoryEntries[StructuredStorageConstants.SubStreamPropertyStreamAddress180000.name];

            // Holds the property names as a 4-byte byte length followed by UTF-16 text. Records of
            // the string kind point into it by offset.
            substreamPropertyStreamVariableLength = (Independentsoft.IO.StructuredStorage.Stream)directoryEntries[StructuredStorageConstants.SubStreamPropertyStreamVariableLength.name];

            // Maps a key built from the identifier or name plus the GUID to a hex property ID
            // string, and is later passed to LoadData.
            IDictionary<string, string> dictionary = new Dictionary<string, string>();

            propertyTags = new List<NamedPropertyTag>();

            // Without the entry stream, no tags are read and an empty dictionary goes to LoadData.
            if (substreamPropertyStream180000 != null)
            {
                // Integer division drops a trailing partial record. For example, a Size of 20
                // gives 2 records.
                uint numberOfEntries = (uint)substreamPropertyStream180000.Size / 8;

                byte[] buffer = substreamPropertyStream180000.Buffer;

                // The count is clamped to the real buffer length so that the reads at i * 8 + 4
                // stay in range. For example, a Size of 24 with a 16-byte buffer gives 2 records.
                if (buffer == null)
                {
                    numberOfEntries = 0;
                }
                else if (numberOfEntries > buffer.Length / 8)
                {
                    numberOfEntries = (uint)(buffer.Length / 8);
                }

                for (int i = 0; i < numberOfEntries; i++)
                {
                    // BitConverter reads both values in the machine's byte order.
                    uint identifier = BitConverter.ToUInt32(buffer, i * 8);
                    uint idAndType = BitConverter.ToUInt32(buffer, i * 8 + 4);

                    // The high 16 bits give the index from which the property ID is derived below,
                    // as 0x8000 plus the index.
                    ushort typeIndex = (ushort)(idAndType >> 16);
                    ushort secondType = (ushort)(idAndType << 16 >> 16);
                    // Bits 1 through 15 of the low half give the GUID index. Bit 0 is the kind
                    // flag that is tested next.
                    ushort guidIndex = (ushort)(secondType >> 1);
                    // Shifting left by 15 and truncating to 16 bits keeps only bit 0 of
                    // secondType, moved to the top bit. For example, idAndType 0x00050007 gives
                    // typeIndex 5, secondType 7, guidIndex 3, and type 0x8000, which is not zero,
                    // so the record is string-named.
                    ushort type = (ushort)(secondType << 15);

                    NamedPropertyTag propertyTag = new NamedPropertyTag(); 

                    // Bit 0 clear means a numeric named property, so the first 4 bytes are its
                    // identifier.
                    if (type == 0)
                    {
                        uint identifier2 = identifier;

                        propertyTag.identifier = identifier2;
                        propertyTag.kind = NamedPropertyKind.Number;
                    }
                    else
                    {
                        // Bit 0 set means a string-named property, so the first 4 bytes are a byte
                        // offset into the string stream.
                        byte[] bb = substreamPropertyStreamVariableLength != null ? substreamPropertyStreamVariableLength.Buffer : null;

                        // The offset is widened to long so that a large identifier cannot overflow
                        // the check for the 4-byte length prefix.
                        if (bb != null && (long)identifier + 4 <= bb.Length)
                        {
                            int offset = (int)identifier;

                            uint length = BitConverter.ToUInt32(bb, offset);

                            // The name must fit after the prefix. If it does not, property stays
                            // unset but kind is still String, and the tag gets neither a
                            // dictionary entry nor an extended property by name.
                            if ((long)length <= (long)bb.Length - offset - 4)
                            {
                                // Encoding.Unicode is UTF-16 little-endian, and length is a count
                                // of bytes, not characters.
                                string name = Encoding.Unicode.GetString(bb, offset + 4, (int)length);

                                propertyTag.property = name;
                            }
                        }

                        propertyTag.kind = NamedPropertyKind.String;
                    }

                    // Indexes 1 and 2 select the two standard property sets. Index 0 assigns no
                    // GUID here.
                    if (guidIndex == 1)
                    {
                        propertyTag.guid = StandardPropertySet.Mapi;
                    }
                    else if (guidIndex == 2)
                    {
                        propertyTag.guid = StandardPropertySet.PublicStrings;
                    }
                    else if (guidIndex > 2)
                    {
                        // Indexes from 3 upward address the GUID stream. For example, guidIndex 4
                        // gives index 1, which reads bytes 16 through 31.
                        int index = guidIndex - 3;

                        byte[] streamBytes = substreamPropertyStreamGuid != null ? substreamPropertyStreamGuid.Buffer : null;

                        // A GUID index past the end of the stream, or a missing stream, leaves
                        // guid unassigned.
                        if (streamBytes != null && (long)index * 16 + 16 <= streamBytes.Length)
                        {
                            byte[] guidBytes = new byte[16];

                            Array.Copy(streamBytes, index * 16, guidBytes, 0, 16);

                            propertyTag.guid = guidBytes;
                        }
                    }

                    if (propertyTag.identifier > 0)
                    {
                        // A numeric identifier is checked first. A tag whose identifier is 0 falls
                        // through to the name check.
                        string key = PropertyHelper.GetIdentifier(propertyTag.identifier, propertyTag.guid);
                        // {0:X4} pads to at least four hex digits. For example, typeIndex 5 gives
                        // 32773, written as "8005". A typeIndex of 0x8000 or more gives five
                        // digits, such as "10000".
                        string value = string.Format("{0:X4}", 32768 + typeIndex);

                        // For duplicate keys the first record wins, and later ones are dropped
                        // from the dictionary. Their tags are still appended below.
                        if (!dictionary.ContainsKey(key))
                        {
                            dictionary.Add(key, value);
                        }
                    }
                    else if (propertyTag.property != null)
                    {
                        string key = PropertyHelper.GetIdentifier(propertyTag.property, propertyTag.guid);
                        string value = string.Format("{0:X4}", 32768 + typeIndex);

                        if (!dictionary.ContainsKey(key))
                        {
                            dictionary.Add(key, value);
                        }
                    }

                    // Every record is appended in stream order whatever the parse outcome, so a
                    // tag's position in the list matches its record number.
                    propertyTags.Add(propertyTag);
                }
            }

            // A second pass over the tags builds the extended property list from the decoded names
            // and identifiers.
            for (int i = 0; i < propertyTags.Count; i++)
            {
                NamedPropertyTag propertyTag = propertyTags[i];

                if (propertyTag.property != null)
                {
                    // A decoded name takes precedence. The tag becomes a name-based extended
                    // property in its property set.
                    ExtendedPropertyName name = new ExtendedPropertyName(propertyTag.property, propertyTag.guid);
                    ExtendedProperty extendedProperty = new ExtendedProperty(name);

                    extendedPropertyList.Add(extendedProperty);
                }
                else
                {
                    // A tag with neither a name nor a positive identifier adds nothing to the
                    // list.
                    if (propertyTag.identifier > 0)
                    {
                        ExtendedPropertyId ExtendedPropertyId = new ExtendedPropertyId((int)propertyTag.identifier, propertyTag.guid);
                        ExtendedProperty extendedProperty = new ExtendedProperty(ExtendedPropertyId);
                       
                        extendedPropertyList.Add(extendedProperty);
                    }
                }
            }

            // Hands the root's entries to LoadData together with the dictionary built above, so
            // the decoded named-property IDs are available while the entries are read.
            LoadData(compoundFile.Root.DirectoryEntries, dictionary);
        }

        /// <summary>
        /// Does not chain to this(), so the default store support masks are not added. It also
        /// skips Load, so no named-property mapping is decoded and LibraryInitializer is not
        /// called.
        /// </summary>
        private Message(DirectoryEntryList directoryEntries, bool isAttachment)
        {
            // Set before loading so that the flag is already in place while LoadData runs.
            this.isAttachment = isAttachment;
            this.LoadDirectoryEntries(directoryEntries);
        }

        private void LoadDirectoryEntries(DirectoryEntryList directoryEntries)
        {
            // Passes a null dictionary because this path has no named-property mapping of its own.
            LoadData(directoryEntries, null);
        }
    }
}
