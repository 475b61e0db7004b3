using System;
using System.Xml.XPath;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents category.
	/// </summary>
    public class Category
    {
        /// <summary>
        /// Every field starts at a value that ToXml treats as unset or writes as a plain default,
        /// so a new instance serializes with only the non-optional attributes.
        /// </summary>
        private string name = null;
        private CategoryColor color = CategoryColor.None;
        private KeyboardShortcut keyboardShortcut = KeyboardShortcut.None;
        private int usageCount = 0;
        /// <summary>
        /// DateTime.MinValue marks a timestamp as absent; ToXml omits any timestamp not later than
        /// 2 January 1601, so MinValue is never written.
        /// </summary>
        private DateTime lastTimeUsedNotes = DateTime.MinValue;
        private DateTime lastTimeUsedJournal = DateTime.MinValue;
        private DateTime lastTimeUsedContacts = DateTime.MinValue;
        private DateTime lastTimeUsedTasks = DateTime.MinValue;
        private DateTime lastTimeUsedCalendar = DateTime.MinValue;
        private DateTime lastTimeUsedMail = DateTime.MinValue;
        private DateTime lastTimeUsed = DateTime.MinValue;
        private int lastSessionUsed = 0;
        private string guid = null;
        private bool renameOnFirstUse = false;

        /// <summary>
        /// Creates new Category instance.
        /// </summary>
        public Category()
        {
        }
		
		/// <summary>
        /// Creates new Category instance.
        /// </summary>
        /// <param name="name">Specifies the name of the category.</param>
        public Category(string name)
        {
            this.name = name;
        }
		
		/// <summary>
        /// Creates new Category instance.
        /// </summary>
        /// <param name="name">Specifies the name of the category.</param>
		/// <param name="color">Specifies the preset color for the category. The property values for the category can be color one of the values specified in the enumeration <see cref="CategoryColor"/>.</param>
        public Category(string name, CategoryColor color)
        {
            this.name = name;
            this.color = color;
        }
        
        /// <summary>
        /// Expects the reader to be positioned on the Category start element, since every value is
        /// read from its attributes and the reader is not advanced.
        /// </summary>
        internal Category(XmlTextReader reader)
        {
            ParseXml(reader);
        }

        /// <summary>
        /// Attributes missing or empty in the reply leave the constructor defaults in place; a
        /// non-numeric UsageCount or LastSessionUsed makes Int32.Parse throw and abandons the
        /// parse.
        /// </summary>
        private void ParseXml(XmlTextReader reader)
        {
            string colorString = reader.GetAttribute("Color");
            string keyboardShortcutString = reader.GetAttribute("KeyboardShortcut");
            string usageCountString = reader.GetAttribute("UsageCount");
            string lastTimeUsedNotesString = reader.GetAttribute("LastTimeUsedNotes");
            string lastTimeUsedJournalString = reader.GetAttribute("LastTimeUsedJournal");
            string lastTimeUsedContactsString = reader.GetAttribute("LastTimeUsedContacts");
            string lastTimeUsedTasksString = reader.GetAttribute("LastTimeUsedTasks");
            string lastTimeUsedCalendarString = reader.GetAttribute("LastTimeUsedCalendar");
            string lastTimeUsedMailString = reader.GetAttribute("LastTimeUsedMail");
            string lastTimeUsedString = reader.GetAttribute("LastTimeUsed");
            string lastSessionUsedString = reader.GetAttribute("LastSessionUsed");

            // Name and Guid are stored as given, so an absent attribute leaves them null and ToXml
            // then omits them.
            name = reader.GetAttribute("Name");

            if (colorString != null && colorString.Length > 0)
            {
                color = Mapper.GetColor(colorString);
            }

            if (keyboardShortcutString != null && keyboardShortcutString.Length > 0)
            {
                keyboardShortcut = Mapper.GetKeyboardShortcut(keyboardShortcutString);
            }

            // Parsed with the current culture; the server sends plain digits, so culture only
            // matters for unusual sign or digit forms.
            if (usageCountString != null && usageCountString.Length > 0)
            {
                usageCount = Int32.Parse(usageCountString);
            }

            if (lastTimeUsedNotesString != null && lastTimeUsedNotesString.Length > 0)
            {
                lastTimeUsedNotes = Util.ParseUniversalDateTime(lastTimeUsedNotesString);
            }

            if (lastTimeUsedJournalString != null && lastTimeUsedJournalString.Length > 0)
            {
                lastTimeUsedJournal = Util.ParseUniversalDateTime(lastTimeUsedJournalString);
            }

            if (lastTimeUsedContactsString != null && lastTimeUsedContactsString.Length > 0)
            {
                lastTimeUsedContacts = Util.ParseUniversalDateTime(lastTimeUsedContactsString);
            }

            if (lastTimeUsedTasksString != null && lastTimeUsedTasksString.Length > 0)
            {
                lastTimeUsedTasks = Util.ParseUniversalDateTime(lastTimeUsedTasksString);
            }

            if (lastTimeUsedCalendarString != null && lastTimeUsedCalendarString.Length > 0)
            {
                lastTimeUsedCalendar = Util.ParseUniversalDateTime(lastTimeUsedCalendarString);
            }

            if (lastTimeUsedMailString != null && lastTimeUsedMailString.Length > 0)
            {
                lastTimeUsedMail = Util.ParseUniversalDateTime(lastTimeUsedMailString);
            }

            if (lastTimeUsedString != null && lastTimeUsedString.Length > 0)
            {
                lastTimeUsed = Util.ParseUniversalDateTime(lastTimeUsedString);
            }

            if (lastSessionUsedString != null && lastSessionUsedString.Length > 0)
            {
                lastSessionUsed = Int32.Parse(lastSessionUsedString);
            }

            guid = reader.GetAttribute("Guid");

            // Only the exact text "1" sets the flag; "true", "0" or absence all leave it false.
            string renameOnFirstUseString = reader.GetAttribute("RenameOnFirstUse");

            if (renameOnFirstUseString != null && renameOnFirstUseString == "1")
            {
                renameOnFirstUse = true;
            }
        }

        /// <summary>
        /// Builds a self-closing t:Category element; the "t:" prefix assumes the enclosing request
        /// declares that namespace prefix.
        /// </summary>
        internal string ToXml()
        {
            string xml = "<t:Category";

            // Name and Guid are passed through Util.Encode because they are free text placed
            // inside double-quoted attributes.
            if (name != null)
            {
                xml += " Name=\"" + Util.Encode(name) + "\"";
            }

            // Color, KeyboardShortcut, UsageCount and LastSessionUsed are always written, even at
            // their defaults, so an unset category still sends Color and KeyboardShortcut as
            // whatever Mapper returns for None.
            xml += " Color=\"" + Mapper.GetColorString(color) + "\"";
            xml += " KeyboardShortcut=\"" + Mapper.GetKeyboardShortcutString(keyboardShortcut) + "\"";
            xml += " UsageCount=\"" + usageCount + "\"";

            // The cutoff skips MinValue and any date up to 2 January 1601; only strictly later
            // times are sent.
            if (lastTimeUsedNotes.CompareTo(new DateTime(1601, 1, 2)) > 0)
            {
                // ToUniversalTime treats Unspecified kind as local time, so a value parsed as UTC
                // should keep Kind Utc to avoid a shift; the output has millisecond precision,
                // e.g. 2020-05-01T08:30:00.000Z.
                xml += " LastTimeUsedNotes=\"" + lastTimeUsedNotes.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture) + "\"";
            }

            if (lastTimeUsedJournal.CompareTo(new DateTime(1601, 1, 2)) > 0)
            {
                xml += " LastTimeUsedJournal=\"" + lastTimeUsedJournal.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture) + "\"";
            }

            if (lastTimeUsedContacts.CompareTo(new DateTime(1601, 1, 2)) > 0)
            {
                xml += " LastTimeUsedContacts=\"" + lastTimeUsedContacts.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture) + "\"";
            }

            if (lastTimeUsedTasks.CompareTo(new DateTime(1601, 1, 2)) > 0)
            {
                xml += " LastTimeUsedTasks=\"" + lastTimeUsedTasks.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture) + "\"";
            }

            if (lastTimeUsedCalendar.CompareTo(new DateTime(1601, 1, 2)) > 0)
            {
                xml += " LastTimeUsedCalendar=\"" + lastTimeUsedCalendar.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture) + "\"";
            }

            if (lastTimeUsedMail.CompareTo(new DateTime(1601, 1, 2)) > 0)
            {
                xml += " LastTimeUsedMail=\"" + lastTimeUsedMail.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture) + "\"";
            }

            if (lastTimeUsed.CompareTo(new DateTime(1601, 1, 2)) > 0)
            {
                xml += " LastTimeUsed=\"" + lastTimeUsed.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture) + "\"";
            }

            xml += " LastSessionUsed=\"" + lastSessionUsed + "\"";

            if (guid != null)
            {
                xml += " Guid=\"" + Util.Encode(guid) + "\"";
            }

            // The attribute is written only when true, matching ParseXml, which reads absence as
            // false.
            if (renameOnFirstUse)
            {
                xml += " RenameOnFirstUse=\"1\"";
            }

            xml += "/>";

            return xml;
        }
		
		/// <summary>
        /// Specifies the name of the category.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Specifies the preset color for the category. The property values for the category can be color one of the values specified in the enumeration <see cref="CategoryColor"/>.
        /// </summary>
        public CategoryColor Color
        {
            get { return color; }
            set { color = value; }
        }

        /// <summary>
        /// Keyboard shortcut of the category. The property values for the category contain one of the values specified in the enumeration <see cref="KeyboardShortcut"/>.
        /// </summary>
        public KeyboardShortcut KeyboardShortcut
        {
            get { return keyboardShortcut; }
            set { keyboardShortcut = value; }
        }

        /// <summary>
        /// Gets the value represents the usage count of the category.
        /// </summary>
        public int UsageCount
        {
            get { return usageCount; }
            set { usageCount = value; }
        }

        /// <summary>
        /// Gets the last time the category was used in a message that was created in the user's mailbox.
        /// </summary>
        public DateTime LastTimeUsedNotes
        {
            get { return lastTimeUsedNotes; }
            set { lastTimeUsedNotes = value; }
        }

        /// <summary>
        /// Gets the last time the category was used in a message that was created in the Journal folder.
        /// </summary>
        public DateTime LastTimeUsedJournal
        {
            get { return lastTimeUsedJournal; }
            set { lastTimeUsedJournal = value; }
        }

        /// <summary>
        /// Gets the last time the category was used in a contact in the user's Contacts folder.
        /// </summary>
        public DateTime LastTimeUsedContacts
        {
            get { return lastTimeUsedContacts; }
            set { lastTimeUsedContacts = value; }
        }

        /// <summary>
        /// Gets the last time the category was used in a task in the user's Tasks folder.
        /// </summary>
        public DateTime LastTimeUsedTasks
        {
            get { return lastTimeUsedTasks; }
            set { lastTimeUsedTasks = value; }
        }

        /// <summary>
        /// Gets the last time the category was used in a calendar item in the user's Calendar folder.
        /// </summary>
        public DateTime LastTimeUsedCalendar
        {
            get { return lastTimeUsedCalendar; }
            set { lastTimeUsedCalendar = value; }
        }

        /// <summary>
        /// Gets the last time the category was used in a message in the user's Mail folder.
        /// </summary>
        public DateTime LastTimeUsedMail
        {
            get { return lastTimeUsedMail; }
            set { lastTimeUsedMail = value; }
        }

        /// <summary>
        /// Gets the last time the category was used in the user's mailbox.
        /// </summary>
        public DateTime LastTimeUsed
        {
            get { return lastTimeUsed; }
            set { lastTimeUsed = value; }
        }

        /// <summary>
        /// Gets the ordinal value represents the last session when the category was used.
        /// </summary>
        public int LastSessionUsed
        {
            get { return lastSessionUsed; }
            set { lastSessionUsed = value; }
        }

        /// <summary>
        /// Specifies the ID for an <see cref="UnmanagedExtendedProperty"/> that is owned by the category.
        /// </summary>
        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        /// <summary>
        /// Specifies if the name of the category is to be changed the first time the category is used.
        /// </summary>
        public bool RenameOnFirstUse
        {
            get { return renameOnFirstUse; }
            set { renameOnFirstUse = value; }
        }
    }
}
