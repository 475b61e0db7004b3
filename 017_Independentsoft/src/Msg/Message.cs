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
		private IDictionary<string, PropertyEntry> edu;
		private string edv = "";
		private string edw;
		private string edx;
		private string edy;
		private string edz;
		private string eea;
		private string eeb;
		private string eec;
		private string eed;
		private string eee;
		private string eef;
		private byte[] eeg;
		private byte[] eeh;
		private byte[] eei;
		private byte[] eej;
		private byte[] eek;
		private byte[] eel;
		private DateTime eem;
		private DateTime een;
		private DateTime eeo;
		private DateTime eep;
		private DateTime eeq;
		private DateTime eer;
		private DateTime ees;
		private string eet;
		private string eeu;
		private string eev;
		private string eew;
		private string eex;
		private string eey;
		private uint eez;
		private uint efa;
		private uint efb;
		private uint efc;
		private byte[] efd;
		private bool efe;
		private bool eff;
		private bool efg;
		private bool efh;
		private bool efi;
		private bool efj;
		private bool efk;
		private bool efl;
		private byte[] efm;
		private Sensitivity efn = Sensitivity.None;
		private Importance efo = Importance.None;
		private Priority efp = Priority.None;
		private FlagIcon efq;
		private FlagStatus efr = FlagStatus.None;
		private ObjectType efs = ObjectType.None;
		private string eft;
		private string efu;
		private byte[] efv;
		private string efw;
		private byte[] efx;
		private string efy;
		private string efz;
		private byte[] ega;
		private string egb;
		private byte[] egc;
		private string egd;
		private string ege;
		private string egf;
		private byte[] egg;
		private string egh;
		private byte[] egi;
		private string egj;
		private string egk;
		private string egl;
		private byte[] egm;
		private string egn;
		private byte[] ego;
		private string egp;
		private DateTime egq;
		private LastVerbExecuted egr;
		private IList<MessageFlag> egs = new List<MessageFlag>();
		private IList<StoreSupportMask> egt = new List<StoreSupportMask>();
		private string egu;
		private uint egv;
		private DateTime egw;
		private DateTime egx;
		private DateTime egy;
		private bool egz;
		private DateTime eha;
		private uint ehb;
		private IList<string> ehc = new List<string>();
		private IList<string> ehd = new List<string>();
		private IList<string> ehe = new List<string>();
		private string ehf;
		private string ehg;
		private string ehh;
		private bool ehi;
		private bool ehj;
		private bool ehk;
		private bool ehl;
		private string ehm;
		private DateTime ehn;
		private DateTime eho;
		private bool ehp;
		private string ehq;
		private BusyStatus ehr = BusyStatus.None;
		private MeetingStatus ehs = MeetingStatus.None;
		private ResponseStatus eht = ResponseStatus.None;
		private RecurrenceType ehu = RecurrenceType.None;
		private string ehv;
		private string ehw;
		private string ehx;
		internal RecurrencePattern ehy;
		private byte[] ehz;
		private int eia = -1;
		private uint eib;
		private DateTime eic;
		private DateTime eid;
		private string eie;
		private string eif;
		private double eig;
		private uint eih;
		private uint eii;
		private bool eij;
		private bool eik;
		private DateTime eil;
		private TaskStatus eim = TaskStatus.None;
		private TaskOwnership ein = TaskOwnership.None;
		private TaskDelegationState eio = TaskDelegationState.None;
		private uint eip;
		private uint eiq;
		private uint eir;
		private uint eis;
		private NoteColor eit = NoteColor.None;
		private DateTime eiu;
		private DateTime eiv;
		private string eiw;
		private string eix;
		private uint eiy;
		private DateTime eiz;
		private IList<string> eja = new List<string>();
		private string ejb;
		private string ejc;
		private string ejd;
		private string eje;
		private string ejf;
		private string ejg;
		private string ejh;
		private string eji;
		private string ejj;
		private string ejk;
		private string ejl;
		private string ejm;
		private string ejn;
		private string ejo;
		private string ejp;
		private string ejq;
		private string ejr;
		private string ejs;
		private string ejt;
		private string eju;
		private string ejv;
		private string ejw;
		private string ejx;
		private string ejy;
		private string ejz;
		private string eka;
		private string ekb;
		private string ekc;
		private string ekd;
		private string eke;
		private string ekf;
		private string ekg;
		private string ekh;
		private string eki;
		private string ekj;
		private string ekk;
		private string ekl;
		private string ekm;
		private string ekn;
		private string eko;
		private string ekp;
		private string ekq;
		private string ekr;
		private string eks;
		private string ekt;
		private string eku;
		private string ekv;
		private string ekw;
		private string ekx;
		private string eky;
		private string ekz;
		private string ela;
		private string elb;
		private string elc;
		private string eld;
		private string ele;
		private string elf;
		private string elg;
		private string elh;
		private string eli;
		private DateTime elj;
		private Gender elk = Gender.None;
		private SelectedMailingAddress ell = SelectedMailingAddress.None;
		private bool elm;
		private string eln;
		private string elo;
		private string elp;
		private string elq;
		private string elr;
		private string els;
		private string elt;
		private string elu;
		private string elv;
		private string elw;
		private string elx;
		private string ely;
		private string elz;
		private string ema;
		private string emb;
		private string emc;
		private string emd;
		private string eme;
		private byte[] emf;
		private byte[] emg;
		private byte[] emh;
		private IList<Recipient> recipients = new List<Recipient>();
		private IList<Attachment> emj = new List<Attachment>();
		private ExtendedPropertyList extendedProperties = new ExtendedPropertyList();
		private IList<NamedPropertyEntry> namedPropertyEntries = new List<NamedPropertyEntry>();
		private string emm = StringTable.aap(34006);
		private uint emn = 30u;
		private string emo = StringTable.aap(33963);
		private uint emp = 4126u;
		private Encoding messageEncoding = Encoding.UTF8;
		private bool isEmbedded;

		/// <summary>
		/// Initializes a new instance of the Message class.
		/// </summary>
		public Message()
		{
            // msg init
            egt.Add(StoreSupportMask.Attachments);
            // These are the default capabilities every new message reports. The instance that
            // reads an attachment's storage skips them.
            egt.Add(StoreSupportMask.Categorize);
            egt.Add(StoreSupportMask.Create);
            egt.Add(StoreSupportMask.EntryIdUnique);
            egt.Add(StoreSupportMask.Html);
            egt.Add(StoreSupportMask.ItemProc);
            egt.Add(StoreSupportMask.Modify);
            egt.Add(StoreSupportMask.MultiValueProperties);
            egt.Add(StoreSupportMask.Notify);
            egt.Add(StoreSupportMask.Ole);
            egt.Add(StoreSupportMask.Pusher);
            egt.Add(StoreSupportMask.ReadOnly);
            egt.Add(StoreSupportMask.Restrictions);
            egt.Add(StoreSupportMask.Rtf);
            egt.Add(StoreSupportMask.Search);
            egt.Add(StoreSupportMask.Sort);
            egt.Add(StoreSupportMask.Submit);
            egt.Add(StoreSupportMask.UncompressedRtf);
            egt.Add(StoreSupportMask.Unicode);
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
            this.Convert(mimeMessage);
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
            CompoundFile compoundFile = new CompoundFile(stream);

            // The named-property storage and its streams are looked up by their fixed entry names
            // in the root storage.
            Storage nameIdParentDictionaryEntry = (Storage)compoundFile.Root.DirectoryEntries["__nameid_version1.0"];
            Independentsoft.IO.StructuredStorage.Stream guidStream = (Independentsoft.IO.StructuredStorage.Stream)nameIdParentDictionaryEntry.DirectoryEntries["__substg1.0_00020102"];

            nameIdMapEntryStream = (Independentsoft.IO.StructuredStorage.Stream)nameIdParentDictionaryEntry.DirectoryEntries["__substg1.0_00030102"];
            nameIdStream = (Independentsoft.IO.StructuredStorage.Stream)nameIdParentDictionaryEntry.DirectoryEntries["__substg1.0_00040102"];

            // A fresh map and list are created on every read. Opening a second document replaces
            // the earlier named entries instead of adding to them.
            userPropertiesReferenceMap = new Dictionary<string, string>();
            namedPropertyEntries = new List<NamedPropertyEntry>();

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

                    info = new NamedPropertyEntry();

                    // The shift keeps only bit 0 and moves it to bit 15, so the result is 0 or
                    // 0x8000. When it is 0, the first word is a numeric identifier. Otherwise the
                    // first word is a byte offset into the string stream.
                    if (statusValue == 0)
                    {
                        info.Id = a;
                        info.Type = NamedPropertyType.HasIdentifier;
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

                        info.PropertySet = guid;
                    }

                    // Only identifiers above zero are keyed by number. A numeric entry with
                    // identifier 0 gets no map key and no extended property below.
                    if (info.Id > 0)
                    {
                        string key = MessageUtil.CreateKey(info.Id, info.PropertySet);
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
                    else if (info.Name != null)
                    {
                        string key = MessageUtil.CreateKey(info.Name, info.PropertySet);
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
            // name-based property, even if Id was set.
            for (int i = 0; i < namedPropertyEntries.Count; i++)
            {
                NamedPropertyEntry mapInfo = namedPropertyEntries[i];
                if (mapInfo.Name != null)
                {
                    ExtendedPropertyName name = new ExtendedPropertyName(mapInfo.Name, mapInfo.PropertySet);
                    ExtendedProperty extendedProperty = new ExtendedProperty(name);
                    extendedProperties.Add(extendedProperty);
                }
                else if (mapInfo.Id > 0)
                {
                    ExtendedPropertyId id = new ExtendedPropertyId((int)mapInfo.Id, mapInfo.PropertySet);
                    ExtendedProperty extendedProperty = new ExtendedProperty(id);
                    extendedProperties.Add(extendedProperty);
                }
            }

            // Remaining properties are loaded only after the name map is complete. The map lets
            // the named tags found there be resolved.
            this.ReadProperties(compoundFile.Root.DirectoryEntries, userPropertiesReferenceMap);
        }
        
        /// <summary>
        /// Builds a message stored inside another item's storage. It does not call the public
        /// constructor, so the default store capability list stays empty here.
        /// </summary>
        private Message(DirectoryEntryList parentDictionaryEntry, bool isAttachment)
        {
            this.isEmbedded = isAttachment;
            ReadDirectoryEntries(parentDictionaryEntry);     
        }
        
        private void ReadDirectoryEntries(DirectoryEntryList parentDictionaryEntry)
        {
            // No tag map is passed. Named tags inside this storage are read without resolving them
            // against a name table.
            this.ReadProperties(parentDictionaryEntry, null);                    
        }
    }


}
