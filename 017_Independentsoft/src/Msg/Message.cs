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
		private IDictionary<string, ac> propertyMap;
		private string text1 = "";
		private string text2;
		private string text3;
		private string text4;
		private string text5;
		private string text6;
		private string text7;
		private string text8;
		private string text9;
		private string text10;
		private string text11;
		private byte[] binary1;
		private byte[] binary2;
		private byte[] binary3;
		private byte[] binary4;
		private byte[] binary5;
		private byte[] binary6;
		private DateTime date1;
		private DateTime date2;
		private DateTime date3;
		private DateTime date4;
		private DateTime date5;
		private DateTime date6;
		private DateTime date7;
		private string text12;
		private string text13;
		private string text14;
		private string text15;
		private string text16;
		private string text17;
		private uint number1;
		private uint number2;
		private uint number3;
		private uint number4;
		private byte[] binary7;
		private bool state1;
		private bool state2;
		private bool state3;
		private bool state4;
		private bool state5;
		private bool state6;
		private bool state7;
		private bool state8;
		private byte[] binary8;
		private FlagIcon flagIcon;
		private string text18;
		private string text19;
		private byte[] binary9;
		private string text20;
		private byte[] binary10;
		private string text21;
		private string text22;
		private byte[] binary11;
		private string text23;
		private byte[] binary12;
		private string text24;
		private string text25;
		private string text26;
		private byte[] binary13;
		private string text27;
		private byte[] binary14;
		private string text28;
		private string text29;
		private string text30;
		private byte[] binary15;
		private string text31;
		private byte[] binary16;
		private string text32;
		private DateTime date8;
        private LastVerbExecuted lastVerbExecuted;
		private string text33;
		private uint number5;
		private DateTime date9;
		private DateTime date10;
		private DateTime date11;
		private bool state9;
		private DateTime date12;
		private uint number6;
		private string text34;
		private string text35;
		private string text36;
		private bool state10;
		private bool state11;
		private bool state12;
		private bool state13;
		private string text37;
		private DateTime date13;
		private DateTime date14;
		private bool state14;
		private string text38;
		private string text39;
		private string text40;
		private string text41;
		internal RecurrencePattern recurrencePattern;
		private byte[] binary17;
		private uint number7;
		private DateTime date15;
		private DateTime date16;
		private string text42;
		private string text43;
		private double doubleValue;
		private uint number8;
		private uint number9;
		private bool state15;
		private bool state16;
		private DateTime date17;
		private uint number10;
		private uint number11;
		private uint number12;
		private uint number13;
		private DateTime date18;
		private DateTime date19;
		private string text44;
		private string text45;
		private uint number14;
		private DateTime date20;
		private string text46;
		private string text47;
		private string text48;
		private string text49;
		private string text50;
		private string text51;
		private string text52;
		private string text53;
		private string text54;
		private string text55;
		private string text56;
		private string text57;
		private string text58;
		private string text59;
		private string text60;
		private string text61;
		private string text62;
		private string text63;
		private string text64;
		private string text65;
		private string text66;
		private string text67;
		private string text68;
		private string text69;
		private string text70;
		private string text71;
		private string text72;
		private string text73;
		private string text74;
		private string text75;
		private string text76;
		private string text77;
		private string text78;
		private string text79;
		private string text80;
		private string text81;
		private string text82;
		private string text83;
		private string text84;
		private string text85;
		private string text86;
		private string text87;
		private string text88;
		private string text89;
		private string text90;
		private string text91;
		private string text92;
		private string text93;
		private string text94;
		private string text95;
		private string text96;
		private string text97;
		private string text98;
		private string text99;
		private string text100;
		private string text101;
		private string text102;
		private string text103;
		private string text104;
		private string text105;
		private DateTime date21;
		private bool state17;
		private string text106;
		private string text107;
		private string text108;
		private string text109;
		private string text110;
		private string text111;
		private string text112;
		private string text113;
		private string text114;
		private string text115;
		private string text116;
		private string text117;
		private string text118;
		private string text119;
		private string text120;
		private string text121;
		private string text122;
		private string text123;
		private byte[] binary18;
		private byte[] binary19;
		private byte[] binary20;
		private bool isAttachment;
		private Sensitivity sensitivity = Sensitivity.None;
		private Importance importance = Importance.None;
		private Priority priority = Priority.None;
		private FlagStatus flagStatus = FlagStatus.None;
		private ObjectType objectType = ObjectType.None;
		private IList<MessageFlag> messageFlags = new List<MessageFlag>();
		private IList<StoreSupportMask> storeSupportMasks = new List<StoreSupportMask>();
		private IList<string> stringList1 = new List<string>();
		private IList<string> stringList2 = new List<string>();
		private IList<string> stringList3 = new List<string>();
		private BusyStatus busyStatus = BusyStatus.None;
		private MeetingStatus meetingStatus = MeetingStatus.None;
		private ResponseStatus responseStatus = ResponseStatus.None;
		private RecurrenceType recurrenceType = RecurrenceType.None;
		private int intValue = -1;
		private TaskStatus taskStatus = TaskStatus.None;
		private TaskOwnership taskOwnership = TaskOwnership.None;
		private TaskDelegationState taskDelegationState = TaskDelegationState.None;
		private NoteColor noteColor = NoteColor.None;
		private IList<string> stringList4 = new List<string>();
		private Gender gender = Gender.None;
		private SelectedMailingAddress selectedMailingAddress = SelectedMailingAddress.None;
		private IList<Recipient> recipients = new List<Recipient>();
		private IList<Attachment> attachments = new List<Attachment>();
		private ExtendedPropertyList extendedProperties = new ExtendedPropertyList();
		private IList<aa> namedPropertyEntries = new List<aa>();
		private string nameIdStorageName = "__nameid_version1.0";
		private uint nameIdValue = 0x1e;
		private string propertiesStreamName = "__properties_version1.0";
		private uint propertiesValue = 0x101E;
		private Encoding encoding = Encoding.UTF8;

		/// <summary>
		/// Initializes a new instance of the Message class.
		/// </summary>
		public Message()
		{
            // msg init
            storeSupportMasks.Add(StoreSupportMask.Attachments);
            // These are the default capabilities every new message reports. The instance that
            // reads an attachment's storage skips them.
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
            // The default constructor runs first, so the capability list is filled before the file
            // is read.
            this.Open(filePath);
		}
        
        /// <summary>
        /// Initializes a new instance of the Message class with a specified stream.
        /// </summary>
        /// <param name="stream">The specified stream.</param>
        public Message(System.IO.Stream stream)
            : this()
        {
            this.Open(stream);
        }

        /// <summary>
        /// Initializes a new instance of the Message class with a mime message.
        /// </summary>
        /// <param name="mimeMessage">The specified mime message.</param>
        public Message(Independentsoft.Email.Mime.Message mimeMessage)
            : this()
        {
            // The message is built from the internet mail object, not from a compound file.
            this.ena(mimeMessage);
        }

        /// <summary>
		/// Opens the MSG document at the specified file path and populates the new compound file.
		/// </summary>
		/// <param name="filePath">The specified file path.</param>
        public void Open(string filePath)
        {
            // The file is opened read-only and disposed when Open returns. All reading must finish
            // inside the call.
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
            this.ReadCompoundFile(stream);
        }


        /// <summary>
        /// Reads the named-property table from the compound file, then hands the root entries and
        /// the tag map to emu.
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
            aa info;
            byte[] standardPropertyStreamParentBuffer = null;
            uint standardPropertyStreamSize = 0;
            string standardPropertyStringValue = "";

            z.edt();
            CompoundFile compoundFile = new CompoundFile(stream);

            // The named-property storage and its streams are looked up by their fixed entry names
            // in the root storage.
            Storage nameIdParentDictionaryEntry = (Storage)compoundFile.Root.DirectoryEntries["__nameid_version1.0"];
            Independentsoft.IO.StructuredStorage.Stream guidStream = (Independentsoft.IO.StructuredStorage.Stream)nameIdParentDictionaryEntry.DirectoryEntries["__substg1.0_00020102"];

            nameIdMapEntryStream = (Independentsoft.IO.StructuredStorage.Stream)nameIdParentDictionaryEntry.DirectoryEntries["__substg1.0_00030102"];
            nameIdStream = (Independentsoft.IO.StructuredStorage.Stream)nameIdParentDictionaryEntry.DirectoryEntries["__substg1.0_00020102"];

            // A fresh map and list are created on every read. Opening a second document replaces
            // the earlier named entries instead of adding to them.
            userPropertiesReferenceMap = new Dictionary<string, string>();
            namedPropertyEntries = new List<aa>();

            if (nameIdMapEntryStream != null)
            {
                byte[] dataBuffer = nameIdMapEntryStream.Buffer;
                // Each entry is 8 bytes. The count uses the smaller of the declared size and the
                // buffer length, so a short buffer cannot be read past its end. Trailing bytes
                // that do not make a whole entry are ignored. A 20-byte stream gives 2 entries.
                uint entryCount = (uint)Math.Min((long)nameIdMapEntryStream.Size, (long)dataBuffer.Length) / 8;

                for (int i = 0; i < entryCount; i++)
                {
                    uint a = BitConverter.ToUInt32(dataBuffer, i * 8);

                    uintPropertyNameOrStringOffset = BitConverter.ToUInt32(dataBuffer,
                    (i * 8) + 4);

                    // The second word of each entry packs two values. The high 16 bits hold the
                    // entry's position in the named-property range, and the low 16 bits hold the
                    // GUID index and the kind flag. For example, 0x00050007 gives temp 5 and
                    // indexValue 7.
                    temp = (ushort)(uintPropertyNameOrStringOffset >> 16);
                    indexValue = (ushort)(uintPropertyNameOrStringOffset << 16 >> 16);

                    // Drops the kind bit. Continuing the example, indexValue 7 gives index 3,
                    // which is the first entry of the GUID stream.
                    index = (ushort)(indexValue >> 1);

                    //bit 0 indicates whether the property will be identified by a string or uint.
                    statusValue = (ushort)(indexValue << 15);

                    info = new aa();

                    // The shift keeps only bit 0 and moves it to bit 15, so the result is 0 or
                    // 0x8000. When it is 0, the first word is a numeric identifier. Otherwise the
                    // first word is a byte offset into the string stream.
                    if (statusValue == 0)
                    {
                        info.hlr = a;
                        info.hlu = ab.HasIdentifier;
                    }
                    else
                    {
                        standardPropertyStreamParentBuffer = nameIdStream.Buffer;

                        // The 4-byte length prefix must fit inside the buffer before it is read.
                        // Otherwise the method throws rather than reading out of range.
                        if ((long)a + 4 > standardPropertyStreamParentBuffer.Length)
                        {
                            throw new InvalidDataException("Invalid named property string offset.");
                        }

                        int propertyNameAndStringStreamOffset = (int)a;

                        // The prefix counts bytes, not characters. The name is UTF-16, so a prefix
                        // of 8 covers a 4-character name.
                        standardPropertyStreamSize = BitConverter.ToUInt32(standardPropertyStreamParentBuffer, propertyNameAndStringStreamOffset);

                        // The whole string must also fit. A bad length raises InvalidDataException
                        // instead of a range error from GetString.
                        if ((long)propertyNameAndStringStreamOffset + 4 + standardPropertyStreamSize > standardPropertyStreamParentBuffer.Length)
                        {
                            throw new InvalidDataException("Invalid named property string length.");
                        }

                        standardPropertyStringValue = Encoding.Unicode.GetString(standardPropertyStreamParentBuffer, propertyNameAndStringStreamOffset + 4, (int)standardPropertyStreamSize);

                        info.hls = standardPropertyStringValue;
                        info.hlu = ab.HasKeyName;
                    }

                    // Index 1 selects the MAPI set and index 2 the public-strings set. Higher
                    // values point into the GUID stream. Index 0 leaves hlt unset.
                    if (index == 1)
                    {
                        info.hlt = StandardPropertySet.Mapi;
                    }
                    else if (index == 2)
                    {
                        info.hlt = StandardPropertySet.PublicStrings;
                    }
                    else if (index > 2)
                    {
                        // Slot 3 maps to offset 0, so GUID n starts at byte (n - 3) * 16. Index 5
                        // reads bytes 32 to 47.
                        int offset = index - 0x0003;
                        byte[] guidBuffer = guidStream.Buffer;

                        // The 16-byte GUID must lie fully inside the stream, or the method throws.
                        if ((long)offset * 16 + 16 > guidBuffer.Length)
                        {
                            throw new InvalidDataException("Invalid named property GUID index.");
                        }

                        byte[] guid = new byte[16];
                        Array.Copy(guidBuffer, offset * 16, guid, 0, 16);

                        info.hlt = guid;
                    }

                    // Only identifiers above zero are keyed by number. A numeric entry with
                    // identifier 0 gets no map key and no extended property below.
                    if (info.hlr > 0)
                    {
                        string key = ae.eqc(info.hlr, info.hlt);
                        // The value is the property tag the item's streams use, 0x8000 plus the
                        // entry position, as 4 hex digits. Position 5 gives "8005".
                        string value = string.Format("{0:X4}", (int)(0x8000 + temp));
                        // When two entries produce the same key, the first one wins and later ones
                        // are skipped.
                        if (!userPropertiesReferenceMap.ContainsKey(key))
                        {
                            userPropertiesReferenceMap.Add(key, value);
                        }
                    }
                    else if (info.hls != null)
                    {
                        string key = ae.eqd(info.hls, info.hlt);
                        string value = string.Format("{0:X4}", (int)(0x8000 + temp));
                        if (!userPropertiesReferenceMap.ContainsKey(key))
                        {
                            userPropertiesReferenceMap.Add(key, value);
                        }
                    }

                    // Every entry is kept, even one that produced no map key. This keeps the list
                    // in the same order as the entry stream.
                    namedPropertyEntries.Add(info);

                }
            }
            

            // Named entries are checked before numeric ones. An entry with a string name becomes a
            // name-based property, even if hlr was set.
            for (int i = 0; i < namedPropertyEntries.Count; i++)
            {
                aa mapInfo = namedPropertyEntries[i];
                if (mapInfo.hls != null)
                {
                    ExtendedPropertyName name = new ExtendedPropertyName(mapInfo.hls, mapInfo.hlt);
                    ExtendedProperty extendedProperty = new ExtendedProperty(name);
                    extendedProperties.Add(extendedProperty);
                }
                else if (mapInfo.hlr > 0)
                {
                    ExtendedPropertyId id = new ExtendedPropertyId((int)mapInfo.hlr, mapInfo.hlt);
                    ExtendedProperty extendedProperty = new ExtendedProperty(id);
                    extendedProperties.Add(extendedProperty);
                }
            }

            // Remaining properties are loaded only after the name map is complete. The map lets
            // the named tags found there be resolved.
            this.emu(compoundFile.Root.DirectoryEntries, userPropertiesReferenceMap);
        }
        
        /// <summary>
        /// Builds a message stored inside another item's storage. It does not call the public
        /// constructor, so the default store capability list stays empty here.
        /// </summary>
        private Message(DirectoryEntryList parentDictionaryEntry, bool isAttachment)
        {
            this.isAttachment = isAttachment;
            ReadDirectoryEntries(parentDictionaryEntry);     
        }
        
        private void ReadDirectoryEntries(DirectoryEntryList parentDictionaryEntry)
        {
            // No tag map is passed. Named tags inside this storage are read without resolving them
            // against a name table.
            this.emu(parentDictionaryEntry, null);                    
        }
    }


}
