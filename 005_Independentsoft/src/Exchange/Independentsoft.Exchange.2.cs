namespace Independentsoft.Exchange
{
    /// <summary>
    /// Custom recurring, or Windows TimeZone, definition that specifies the regions of the world where Daylight Saving Time is observed when using the recurring style. This element is required when the TimeZoneDefinition attribute of the TimeZoneContext element is set to Recurring.
    /// </summary> 
    public class TimeZoneDefinition
    {
        private string id;
        private string name;
        private System.Collections.Generic.IList<Period> periods = new System.Collections.Generic.List<Period>();
        private System.Collections.Generic.IList<TransitionsGroup> transitionsGroups = new System.Collections.Generic.List<TransitionsGroup>();
        private System.Collections.Generic.IList<Transition> transitions = new System.Collections.Generic.List<Transition>();

        internal TimeZoneDefinition()
        {

        }

        internal TimeZoneDefinition(System.Xml.XmlTextReader reader, string endTagName)
        {
            Parse(reader, endTagName);
        }

        /// <summary>
        /// Reads the attributes first, then walks forward until the closing tag named by endTagName
        /// in the same namespace. A self-closing element also ends the walk. The caller supplies
        /// the tag name, so the same parser serves whichever element wraps the definition.
        /// </summary>
        private void Parse(System.Xml.XmlTextReader reader, string endTagName)
        {
            id = reader.GetAttribute(aa.ecv(19213));
            name = reader.GetAttribute(aa.ecv(19172));

            while (true)
            {
                // Each section is consumed by its own inner loop up to that section's end tag or
                // its self-closing start. The outer end-tag check below therefore never sees a
                // section's children.
                if (reader.IsStartElement() && reader.LocalName == aa.ecv(74464) && reader.NamespaceURI == aa.ecv(16557))
                {
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == aa.ecv(15704) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                // Period reads its own element from the shared reader. This loop
                                // then resumes from wherever that constructor left the reader.
                                Period period = new Period(reader);
                                periods.Add(period);
                            }
                        }

                        if (reader.LocalName == aa.ecv(74464) && reader.NamespaceURI == aa.ecv(16557) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == aa.ecv(74488) && reader.NamespaceURI == aa.ecv(16557))
                {
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == aa.ecv(74442) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                // Groups are stored in document order, and ToXml writes them back
                                // in that same order.
                                TransitionsGroup transitionsGroup = new TransitionsGroup(reader);
                                transitionsGroups.Add(transitionsGroup);
                            }
                        }

                        if (reader.LocalName == aa.ecv(74488) && reader.NamespaceURI == aa.ecv(16557) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == aa.ecv(74459) && reader.NamespaceURI == aa.ecv(16557))
                {
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == aa.ecv(16680) && reader.NamespaceURI == aa.ecv(16557))
                            {
                                // Only elements with this exact local name become transitions in
                                // this section; other children are skipped by the Read below.
                                Transition transition = new Transition(reader);
                                transitions.Add(transition);
                            }
                        }

                        if (reader.LocalName == aa.ecv(74459) && reader.NamespaceURI == aa.ecv(16557))
                        {
                            if (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }

                // This check comes after the section handling, so an empty definition or one with
                // no recognised sections still terminates here.
                if (reader.LocalName == endTagName && reader.NamespaceURI == aa.ecv(16557) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement == true))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Serialises in a fixed order: attributes, then periods, transition groups and
        /// transitions. A collection is only written when it has at least one entry. Id and name
        /// are omitted when null and are passed through f.ddi before insertion.
        /// </summary>
        internal string ToXml(string localName)
        {
            string attributes = "";

            if (id != null)
            {
                attributes = attributes + aa.ecv(30975) + f.ddi(id) + aa.ecv(23123);
            }

            if (name != null)
            {
                attributes = attributes + aa.ecv(45358) + f.ddi(name) + aa.ecv(23123);
            }

            // localName is supplied by the caller, so the same definition can be written under
            // different element names.
            string xml = aa.ecv(35) + localName + aa.ecv(23239) + attributes + aa.ecv(23213);

            if (periods.Count > 0)
            {
                for (int i = 0; i < periods.Count; i++)
                {
                    xml += periods[i].ToString();
                }

                xml += aa.ecv(74531);
            }

            if (transitionsGroups.Count > 0)
            {
                xml += aa.ecv(74544);
                for (int i = 0; i < transitionsGroups.Count; i++)
                {
                    xml += transitionsGroups[i].ToString();
                }

                xml += aa.ecv(74502);
            }

            if (transitions.Count > 0)
            {
                xml += aa.ecv(74605);
                for (int i = 0; i < transitions.Count; i++)
                {
                    xml += transitions[i].ToString();
                }

                xml += aa.ecv(74621);
            }

            xml = xml + aa.ecv(116) + localName + aa.ecv(23213);
            return xml;
        }

        /// <summary>
        /// Specifies the ID of the recurring, or Windows, TimeZone definition that is being defined.
        /// </summary> 
        public string Id
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// Specifies the friendly name of the defined recurring, or Windows, TimeZone.
        /// </summary> 
        public string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Specifies a list of offset and time zone name pairs that represent the bias, or minutes difference, from UTC when using Standard Time and Daylight Saving Time.
        /// </summary> 
        public System.Collections.Generic.IList<Period> Periods
        {
            get
            {
                return periods;
            }
        }

        /// <summary>
        /// Specifies the rules that govern when to switch to and from Standard Time and Daylight Saving Time.
        /// </summary> 
        public System.Collections.Generic.IList<TransitionsGroup> TransitionsGroups
        {
            get
            {
                return transitionsGroups;
            }
        }

        /// <summary>
        /// Specifies the transitions rules that apply to this definition.
        /// </summary> 
        public System.Collections.Generic.IList<Transition> Transitons
        {
            get
            {
                return transitions;
            }
        }


    }
}
namespace Independentsoft.Exchange
{
    /// <summary>
    /// The too big group attendee conflict class in the event of an conflict in scheduling.
    /// </summary> 
    public class TooBigGroupAttendeeConflict : AttendeeConflict
    {
        /// <summary>
        /// Initializes a new instance of the TooBigGroupAttendeeConflict class.
        /// </summary> 
        public TooBigGroupAttendeeConflict()
        {

        }
    }
}
namespace Independentsoft.Exchange
{
    /// <summary>
    /// Contains the rules for switching to and from Daylight Saving Time.
    /// </summary> 
    public class TransitionsGroup
    {
        private string id;
        private System.Collections.Generic.IList<Transition> transitions = new System.Collections.Generic.List<Transition>();

        internal TransitionsGroup()
        {

        }

        internal TransitionsGroup(System.Xml.XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Four element kinds are collected into one Transition list in document order. The three
        /// specialised kinds are added as Transition, so callers must type-test the items to tell
        /// them apart.
        /// </summary>
        private void Parse(System.Xml.XmlTextReader reader)
        {
            id = reader.GetAttribute(aa.ecv(19213));

            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == aa.ecv(16680) && reader.NamespaceURI == aa.ecv(16557))
                {
                    Transition transition = new Transition(reader);
                    transitions.Add(transition);
                }
                else if (reader.IsStartElement() && reader.LocalName == aa.ecv(16739) && reader.NamespaceURI == aa.ecv(16557))
                {
                    AbsoluteDateTransition absoluteDateTransition = new AbsoluteDateTransition(reader);
                    transitions.Add(absoluteDateTransition);
                }
                else if (reader.IsStartElement() && reader.LocalName == aa.ecv(42839) && reader.NamespaceURI == aa.ecv(16557))
                {
                    RecurringDateTransition recurringDateTransition = new RecurringDateTransition(reader);
                    transitions.Add(recurringDateTransition);
                }
                else if (reader.IsStartElement() && reader.LocalName == aa.ecv(42018) && reader.NamespaceURI == aa.ecv(16557))
                {
                    RecurringDayTransition recurringDayTransition = new RecurringDayTransition(reader);
                    transitions.Add(recurringDayTransition);
                }

                // Stops at the group's end tag or when the group element is self-closing, in which
                // case the group has no transitions.
                if (reader.LocalName == aa.ecv(74442) && reader.NamespaceURI == aa.ecv(16557) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement == true))
                {
                    break;
                }

                reader.Read();
            }
        }

        public override string ToString()
        {
            string attributes = "";

            if (id != null)
            {
                attributes = attributes + aa.ecv(30975) + f.ddi(id) + aa.ecv(23123);
            }

            // The group's transitions are written in list order with no separator, each using its
            // own ToString output.
            string xml = aa.ecv(74574) + attributes + aa.ecv(23213);

            for (int i = 0; i < transitions.Count; i++)
            {
                xml += transitions[i].ToString();
            }

            xml += aa.ecv(74578);
            return xml;
        }

        /// <summary>
        /// Specifies the ID of the transitions group that is being specified.
        /// </summary> 
        public string Id
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// Specifies the transition dates when changes are made between Standard Time and Daylight Saving Time.
        /// </summary> 
        public System.Collections.Generic.IList<Transition> Transitions
        {
            get
            {
                return transitions;
            }
        }

    }
}
namespace Independentsoft.Exchange
{
    /// <summary>
    /// It specifies the Unified messaging settings for a mailbox user.
    /// </summary> 
    public class UnifiedMessagingConfiguration
    {
        private bool isUnifiedMessagingEnabled;
        private string playOnPhoneDialString;
        private bool isPlayOnPhoneEnabled;

        /// <summary>
        /// Instances only come from server responses through the reader constructor, so every
        /// property is read-only.
        /// </summary>
        private UnifiedMessagingConfiguration()
        {

        }

        internal UnifiedMessagingConfiguration(System.Xml.XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Unrecognised children are skipped. Any flag that is absent keeps its default of false.
        /// </summary>
        private void Parse(System.Xml.XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == aa.ecv(74680) && reader.NamespaceURI == aa.ecv(16557))
                {
                    string result = reader.ReadString();

                    // Empty text leaves the flag false. Otherwise bool.Parse accepts only "true"
                    // or "false", ignoring case and surrounding whitespace, and throws
                    // FormatException on anything else, for example "1".
                    if (result != null && result.Length > 0)
                    {
                        isUnifiedMessagingEnabled = bool.Parse(result);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18708) && reader.NamespaceURI == aa.ecv(16557))
                {
                    // Stored as read. An empty element gives an empty string, while an absent one
                    // leaves null.
                    playOnPhoneDialString = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == aa.ecv(74674) && reader.NamespaceURI == aa.ecv(16557))
                {
                    string result = reader.ReadString();

                    if (result != null && result.Length > 0)
                    {
                        isPlayOnPhoneEnabled = bool.Parse(result);
                    }
                }

                // The terminating element is matched in a different namespace from the child
                // elements above, so a same-named child in the child namespace does not end the
                // loop.
                if (reader.LocalName == aa.ecv(8808) && reader.NamespaceURI == aa.ecv(18576) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement == true))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Value indicates whether or not Unified messaging is enabled.
        /// </summary> 
        public bool IsUnifiedMessagingEnabled
        {
            get
            {
                return isUnifiedMessagingEnabled;
            }
        }

        /// <summary>
        /// Specifies the phone number used to look up the user's UM-enabled mailbox for playback of their message over the phone.
        /// </summary> 
        public string PlayOnPhoneDialString
        {
            get
            {
                return playOnPhoneDialString;
            }
        }

        /// <summary>
        /// Value indicates whether or not Play On Phone is enabled.
        /// </summary> 
        public bool IsPlayOnPhoneEnabled
        {
            get
            {
                return isPlayOnPhoneEnabled;
            }
        }
    }
}
namespace Independentsoft.Exchange
{
    /// <summary>
    /// Specifies the name and type of a property in an unindexed form.This means that the properties are addressable by name only, without referencing their offset within an element's property collection.
    /// </summary> 
    public class UnindexedPropertyPath : PropertyPath
    {
        private string uri;
        /// <summary>
        /// Initializes a new instance of the UnindexedPropertyPath class.
        /// </summary> 
        public UnindexedPropertyPath()
        {
        }
        /// <summary>
        /// Initializes a new instance of the UnindexedPropertyPath class.
        /// </summary>
        /// <param name="uri">Specifies the URI of the unindexed property that is requested.</param>
        public UnindexedPropertyPath(string uri)
        {
            this.uri = uri;
        }

        public override string ToString()
        {
            // The uri is inserted as-is between the fixed prefix and suffix. A null uri yields the
            // two fragments joined with nothing between them.
            return aa.ecv(74629) + uri + aa.ecv(38720);
        }

        /// <summary>
        /// Specifies the URI of the unindexed property that is requested.
        /// </summary> 
        public string Uri
        {
            get { return uri; }
            set { uri = value; }
        }
    }
}
namespace Independentsoft.Exchange
{
    /// <summary>
    /// The unknown attendee conflict class.
    /// </summary> 
    public class UnknownAttendeeConflict : AttendeeConflict
    {
        /// <summary>
        /// Initializes a new instance of the UnknownAttendeeConflict class.
        /// </summary> 
        public UnknownAttendeeConflict()
        {

        }
    }
}
namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents an item to upload in a mailbox on Exchange.
    /// </summary> 
    public class UploadItem
    {
        private ItemId itemId;
        private FolderId parentFolderId;
        private string data;
        private CreateAction createAction;
        private bool isAssociated = false;

        /// <summary>
        /// Initializes a new instance of the UploadItem class.
        /// </summary> 
        public UploadItem()
        {

        }

        /// <summary>
        /// Initializes a new instance of the UploadItem class.
        /// </summary>
        /// <param name="filePath">Path to the MIME file that has the item to upload.</param>
        public UploadItem(string filePath)
        {
            // The buffer is sized from the file length before reading. The using block closes the
            // file even if Read throws.
            System.IO.FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            byte[] buffer = new byte[fs.Length];

            using (fs)
            {
                fs.Read(buffer, 0, buffer.Length);
            }

            // ASCII decoding maps each byte to exactly one character, so Data has the same length
            // as the file.
            data = System.Text.Encoding.ASCII.GetString(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Initializes a new instance of the UploadItem class.
        /// </summary>
        /// <param name="filePath">Path to the MIME file that has the item to upload.</param>
        /// <param name="parentFolderId">Folder ID under which the item will be placed. In case of update this property is ignored.</param>
        public UploadItem(string filePath, FolderId parentFolderId)
            : this(filePath)
        {
            this.parentFolderId = parentFolderId;
        }

        /// <summary>
        /// Initializes a new instance of the UploadItem class.
        /// </summary>
        /// <param name="stream">Item data stream.</param>
        public UploadItem(System.IO.Stream stream)
        {
            // A null stream is rejected before Length is touched.
            if (stream == null)
            {
                throw new System.ArgumentNullException(aa.ecv(23152));
            }

            // The buffer size comes from Length, so the stream must support Length; otherwise
            // NotSupportedException is thrown. Reading starts at the stream's current position,
            // and the stream is not closed here.
            byte[] buffer = new byte[stream.Length];
            int offset = 0;

            while (offset < buffer.Length)
            {
                int read = stream.Read(buffer, offset, buffer.Length - offset);

                if (read <= 0)
                {
                    break;
                }

                offset += read;
            }

            data = System.Text.Encoding.ASCII.GetString(buffer, 0, offset);
        }

        /// <summary>
        /// Initializes a new instance of the UploadItem class.
        /// </summary>
        /// <param name="stream">Item data stream.</param>
        /// <param name="parentFolderId">Folder ID under which the item will be placed. In case of update this property is ignored.</param>
        public UploadItem(System.IO.Stream stream, FolderId parentFolderId)
            : this(stream)
        {
            this.parentFolderId = parentFolderId;
        }

        /// <summary>
        /// Initializes a new instance of the UploadItem class.
        /// </summary>
        /// <param name="buffer">Item data.</param>
        public UploadItem(byte[] buffer)
        {
            // Without this check, a null buffer would fail later inside GetString with a less
            // specific error.
            if (buffer == null)
            {
                throw new System.ArgumentNullException(aa.ecv(82669));
            }

            data = System.Text.Encoding.ASCII.GetString(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Initializes a new instance of the UploadItem class.
        /// </summary>
        /// <param name="buffer">Item data.</param>
        /// <param name="parentFolderId">Folder ID under which the item will be placed. In case of update this property is ignored.</param>
        public UploadItem(byte[] buffer, FolderId parentFolderId)
            : this(buffer)
        {
            this.parentFolderId = parentFolderId;
        }

        /// <summary>
        /// The create action is always written, so an unset CreateAction serialises as the enum's
        /// default member. The associated attribute appears only when IsAssociated is true. Child
        /// order is fixed: parent folder, then item id, then data. Each is omitted when null.
        /// </summary>
        internal string ToXml()
        {
            string attributes = aa.ecv(74732) + d.aon(createAction) + aa.ecv(23123);
            if (isAssociated == true)
            {
                attributes += aa.ecv(74748);
            }

            string xml = aa.ecv(74689) + attributes + aa.ecv(23213);

            if (parentFolderId != null)
            {
                xml += parentFolderId.ToXml(aa.ecv(74713));
            }

            if (itemId != null)
            {
                xml += itemId.ToXml();
            }

            if (data != null)
            {
                // Data is inserted verbatim between the wrapping fragments, so any
                // markup-sensitive characters are carried through unchanged.
                xml = xml + aa.ecv(73770) + data + aa.ecv(73763);
            }

            xml += aa.ecv(31247);
            return xml;
        }

        /// <summary>
        /// Identifies the item that is being updated.
        /// </summary> 
        public ItemId ItemId
        {
            get { return itemId; }
            set { itemId = value; }
        }

        /// <summary>
        /// ID of the folder under which the item will be placed. In case of update this property is ignored.
        /// </summary> 
        public FolderId ParentFolderId
        {
            // This is still serialised when an ItemId is also set, whatever the server does with
            // it.
            get { return parentFolderId; }
            set { parentFolderId = value; }
        }

        /// <summary>
        /// Item's data.
        /// </summary> 
        public string Data
        {
            get { return data; }
            // Setting Data directly bypasses the byte decoding done by the constructors. A null
            // value drops the data element from ToXml.
            set { data = value; }
        }

        /// <summary>
        /// The action to take during item submission.
        /// </summary> 
        public CreateAction CreateAction
        {
            get { return createAction; }
            set { createAction = value; }
        }

        /// <summary>
        /// Value indicates whether to treat the upload item as an associated item to collection and put to an associated folder.
        /// </summary> 
        public bool IsAssociated
        {
            // Defaults to false, in which case the associated attribute is not emitted at all.
            get { return isAssociated; }
            set { isAssociated = value; }
        }
    }
}
