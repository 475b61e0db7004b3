using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{	
	/// <summary>
	/// Represents the category object.
	/// </summary>
	public class Category
	{
		private string name;
		private CategoryColor color=CategoryColor.None;
		private KeyboardShortcut keyboardShortcut=Exchange.KeyboardShortcut.None;
		private int usageCount;
		private DateTime lastTimeUsedNotes;
		private DateTime lastTimeUsedJournal;
		private DateTime lastTimeUsedContacts;
		private DateTime lastTimeUsedTasks;
		private DateTime lastTimeUsedCalendar;
		private DateTime lastTimeUsedMail;
		private DateTime lastTimeUsed;
		private int lastSessionUsed;
		private string guid;
		private bool renameOnFirstUse;

		/// <summary>
		/// Initializes a new instance of the Category class.
		/// </summary>
		public Category()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Category class.
		/// </summary>
		/// <param name="name">The name of the category</param>
		public Category(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// Initializes a new instance of the Category class.
		/// </summary>
		/// <param name="name">The name of the category</param>
		/// <param name="color">The CategoryColor enumeration that specifies the color for this category</param>
		public Category(string name, CategoryColor color)
		{
			this.name = name;
			this.color = color;
		}

		/// <summary>
		/// Reads only the attributes of the element the reader is positioned on; the reader is not
		/// advanced, so the caller keeps control of iteration over sibling category elements.
		/// </summary>
		internal Category(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// A missing or empty attribute leaves the field at its default: color None, shortcut None,
		/// counts zero, times DateTime.MinValue. Non-numeric usage or session values make int.Parse
		/// throw, so a malformed attribute aborts the whole parse.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{			
			string color=reader.GetAttribute("color");
			string keyboardShortcut=reader.GetAttribute("keyboardshortcut");
			string usageCount=reader.GetAttribute("usagecount");
			string lastTimeUsedNotes=reader.GetAttribute("lasttimeusednotes");
			string lastTimeUsedJournal=reader.GetAttribute("lasttimeusedjournal");
			string lastTimeUsedContacts=reader.GetAttribute("lasttimeusedcontacts");
			string lastTimeUsedTasks=reader.GetAttribute("lasttimeusedtasks");
			string lastTimeUsedCalendar=reader.GetAttribute("lasttimeusedcalendar");
			string lastTimeUsedMail=reader.GetAttribute("lasttimeusedmail");
			string lastTimeUsed=reader.GetAttribute("lasttimeused");
			string lastSessionUsed=reader.GetAttribute("lastsessionused");
			// Guid and name are stored as read, so a missing attribute leaves them null, and ToXml
			// then omits them.
			guid=reader.GetAttribute("guid");
			
			// Unlike the other attribute names, this one is camel-cased, and the same spelling is
			// written back by ToXml.
			string renameOnFirstUse=reader.GetAttribute("renameOnFirstUse");
			
			name = reader.GetAttribute("name");
      
			if(color != null && color.Length > 0)
			{
				this.color = EnumUtil.ToCategoryColor(color);
			}       
			if(keyboardShortcut != null && keyboardShortcut.Length > 0)
			{
				this.keyboardShortcut = (KeyboardShortcut)System.Enum.Parse(typeof(KeyboardShortcut), keyboardShortcut);
			}
			if(usageCount != null && usageCount.Length > 0)
			{
				this.usageCount = int.Parse(usageCount);
			}
			if(lastTimeUsedNotes != null && lastTimeUsedNotes.Length > 0)
			{
				this.lastTimeUsedNotes = Util.ParseDateTime(lastTimeUsedNotes);
			}
			if(lastTimeUsedJournal != null && lastTimeUsedJournal.Length > 0)
			{
				this.lastTimeUsedJournal = Util.ParseDateTime(lastTimeUsedJournal);
			}
			if(lastTimeUsedContacts != null && lastTimeUsedContacts.Length > 0)
			{
				this.lastTimeUsedContacts = Util.ParseDateTime(lastTimeUsedContacts);
			}
			if(lastTimeUsedTasks != null && lastTimeUsedTasks.Length > 0)
			{
				this.lastTimeUsedTasks = Util.ParseDateTime(lastTimeUsedTasks);
			}
			if(lastTimeUsedCalendar != null && lastTimeUsedCalendar.Length > 0)
			{
				this.lastTimeUsedCalendar = Util.ParseDateTime(lastTimeUsedCalendar);
			}
			if(lastTimeUsedMail != null && lastTimeUsedMail.Length > 0)
			{
				this.lastTimeUsedMail = Util.ParseDateTime(lastTimeUsedMail);
			}
			if(lastTimeUsed != null && lastTimeUsed.Length > 0)
			{
				this.lastTimeUsed = Util.ParseDateTime(lastTimeUsed);
			}
			if(lastSessionUsed != null && lastSessionUsed.Length > 0)
			{
				this.lastSessionUsed = int.Parse(lastSessionUsed);
			}
			if(renameOnFirstUse != null && renameOnFirstUse.Length > 0)
			{
				// Only the exact, case-sensitive text "Yes" sets the flag; "yes", "true" or
				// anything else leaves it false.
				if(renameOnFirstUse=="Yes")
				{
					this.renameOnFirstUse=true;
				}
			}		   
        }

		/// <summary>
		/// Each category is written as a single category element, so the fragments are direct
		/// children when concatenated into the category list.
		/// </summary>
		internal string ToXml()
		{
			string xml="<category";

			if(this.name!=null)
			{
				xml+=" name=\""+Util.EscapeXml(this.name)+"\"";
			}

			// Color, shortcut, usage count and session are always written, even when zero or None,
			// so a round trip turns an absent attribute into an explicit default.
			xml+=" color=\""+EnumUtil.ToString(this.color)+"\"";
			
			xml+=" keyboardshortcut=\""+this.keyboardShortcut.ToString()+"\"";
			xml+=" usagecount=\""+this.usageCount+"\"";
			
			// Times on or before 2 January 1601 are treated as unset and omitted; this covers
			// DateTime.MinValue and the 1601 file-time epoch even after a time-zone shift of up to
			// a day. Set times are written in UTC as, for example, "20240305 14:07:09".
			if(this.lastTimeUsedNotes.CompareTo(new DateTime(1601, 1, 2))>0)
			{
				// ToUniversalTime treats an Unspecified kind as local time, so a value meant as
				// UTC but without that kind is shifted by the local offset.
				xml+=" lasttimeusednotes=\""+this.lastTimeUsedNotes.ToUniversalTime().ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture)+"\"";
			}
			
			if(this.lastTimeUsedJournal.CompareTo(new DateTime(1601, 1, 2))>0)
			{
				xml+=" lasttimeusedjournal=\""+this.lastTimeUsedJournal.ToUniversalTime().ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture)+"\"";
			}
			
			if(this.lastTimeUsedContacts.CompareTo(new DateTime(1601, 1, 2))>0)
			{
				xml+=" lasttimeusedcontacts=\""+this.lastTimeUsedContacts.ToUniversalTime().ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture)+"\"";
			}
			
			if(this.lastTimeUsedTasks.CompareTo(new DateTime(1601, 1, 2))>0)
			{
				xml+=" lasttimeusedtasks=\""+this.lastTimeUsedTasks.ToUniversalTime().ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture)+"\"";
			}
			
			if(this.lastTimeUsedCalendar.CompareTo(new DateTime(1601, 1, 2))>0)
			{
				xml+=" lasttimeusedcalendar=\""+this.lastTimeUsedCalendar.ToUniversalTime().ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture)+"\"";
			}
			
			if(this.lastTimeUsedMail.CompareTo(new DateTime(1601, 1, 2))>0)
			{
				xml+=" lasttimeusedmail=\""+this.lastTimeUsedMail.ToUniversalTime().ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture)+"\"";
			}
			
			if(this.lastTimeUsed.CompareTo(new DateTime(1601, 1, 2))>0)
			{
				xml+=" lasttimeused=\""+this.lastTimeUsed.ToUniversalTime().ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture)+"\"";
			}
			
			xml+=" lastsessionused=\""+this.lastSessionUsed+"\"";

			if(this.guid!=null)
			{
				xml+=" guid=\""+Util.EscapeXml(this.guid)+"\"";
			}

			// The flag is written only when true; a false value produces no attribute, which Parse
			// reads back as false.
			if(this.renameOnFirstUse)
			{
				xml+=" renameOnFirstUse=\"Yes\"";
			}

			xml+="/>";
			
			return xml;
		}

		/// <summary>
		/// Specifies a name that differentiates this category from others in the categories master list. Must be specified when a CategoryList object is created.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
            set
			{
				name = value;
			}
		}

		/// <summary>
		/// Specifies the color for this category.
		/// </summary>
		public CategoryColor Color
		{
			get
			{
				return color;
			}
            set
			{
				color = value;
			}
		}

		/// <summary>
		/// Specifies the keyboard shortcut, if any, for this category.
		/// </summary>
		public KeyboardShortcut KeyboardShortcut
		{
			get
			{
				return keyboardShortcut;
			}
            set
			{
				keyboardShortcut = value;
			}
		}

		/// <summary>
		/// Specifies the number of items that have used this category.
		/// </summary>
		public int UsageCount
		{
			get
			{
				return usageCount;
			}
            set
			{
				usageCount = value;
			}
		}

		/// <summary>
		/// Specifies the cultural independent UTC or GMT time in which the category was last time used by notes.
		/// </summary>
		public DateTime LastTimeUsedNotes
		{
			get
			{
				return lastTimeUsedNotes;
			}
            set
			{
				lastTimeUsedNotes = value;
			}
		}

		/// <summary>
		/// Specifies the culture independent UTC or GMT time in which the category was last time used by journal item.
		/// </summary>
		public DateTime LastTimeUsedJournal
		{
			get
			{
				return lastTimeUsedJournal;
			}
            set
			{
				lastTimeUsedJournal = value;
			}
		}

		/// <summary>
		/// Specifies the culture independent UTC or GMT time in which the category was last time used by contact.
		/// </summary>
		public DateTime LastTimeUsedContacts
		{
			get
			{
				return lastTimeUsedContacts;
			}
            set
			{
				lastTimeUsedContacts = value;
			}
		}

		/// <summary>
		/// Specifies the culture independent UTC or GMT time in which the category was last time used by tasks.
		/// </summary>
		public DateTime LastTimeUsedTasks
		{
			get
			{
				return lastTimeUsedTasks;
			}
            set
			{
				lastTimeUsedTasks = value;
			}
		}
		
		/// <summary>
		/// Specifies the culture independent UTC or GMT time in which the category was last time used by calendar item.
		/// </summary>
		public DateTime LastTimeUsedCalendar
		{
			get
			{
				return lastTimeUsedCalendar;
			}
            set
			{
				lastTimeUsedCalendar = value;
			}
		}

		/// <summary>
		/// Specifies the culture independent UTC or GMT time in which the category was last time used by mail item.
		/// </summary>
		public DateTime LastTimeUsedMail
		{
			get
			{
				return lastTimeUsedMail;
			}
            set
			{
				lastTimeUsedMail = value;
			}
		}

		/// <summary>
		/// Specifies the culture independent UTC or GMT time in which the category was last time used by any type of item.
		/// </summary>
		public DateTime LastTimeUsed
		{
			get
			{
				return lastTimeUsed;
			}
            set
			{
				lastTimeUsed = value;
			}
		}

		/// <summary>
		/// Gets the last session in which this category was used.
		/// </summary>
		public int LastSessionUsed
		{
			get
			{
				return lastSessionUsed;
			}
            set
			{
				lastSessionUsed = value;
			}
		}

		/// <summary>
		/// Gets a GUID that uniquely identifies this category in the system.
		/// </summary>
		public string Guid
		{
			get
			{
				return guid;
			}
            set
			{
				guid = value;
			}
		}

		/// <summary>
		/// Specifies whether or not this category needs to be renamed when it is first used.
		/// </summary>
		public bool RenameOnFirstUse
		{
			get
			{
				return renameOnFirstUse;
			}
            set
			{
				renameOnFirstUse = value;
			}
		}
	}
}
