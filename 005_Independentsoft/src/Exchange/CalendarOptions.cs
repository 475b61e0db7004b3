using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
	/// Specifies user configuration calendar options.
	/// </summary>
    public class CalendarOptions
    {
		private bool removeForwardedMeetingNotifications;
		private bool autoProcessNewItems;
		private bool autoProcessExternal;
		private int reminderDefault;
		private int reminderUpgradeTime;
		private bool deleteUpdatedItems;
		private bool autoProcess;
		
		/// <summary>
        /// Default dictionary values configuration constructor.
        /// </summary>
        public CalendarOptions()
        {
        }

		/// <summary>
		/// Fills the fields from a stored configuration dictionary. Fields whose key is missing
		/// keep their defaults, which are false for flags and zero for integers.
		/// </summary>
		internal CalendarOptions(UserConfiguration userConfiguration)
		{
			Parse(userConfiguration);
		}

		/// <summary>
		/// Only the first key string and the first value string of each entry are looked at.
		/// Entries with an empty key or an unknown key are skipped. If a key appears twice, the
		/// later entry wins for integers, but a boolean flag set to true stays true.
		/// </summary>
		private void Parse(UserConfiguration userConfiguration)
		{
			foreach(UserConfigurationDictionaryEntry entry in userConfiguration.Entries)
			{
				if (entry.Key.Values.Count > 0) 
				{
					if (entry.Key.Values[0] == "RemoveForwardedMeetingNotifications") 
					{
						if (entry.Value.Values.Count > 0) 
						{
							// A flag becomes true only on an exact, case-sensitive match of
							// "true". Any other text leaves it false, including "True".
							if (entry.Value.Values[0] == "true") 
							{
								removeForwardedMeetingNotifications = true;
							}
						}
					} 
					else if (entry.Key.Values[0] == "AutoProcessNewItems") 
					{
						if (entry.Value.Values.Count > 0) 
						{
							if (entry.Value.Values[0] == "true") 
							{
								autoProcessNewItems = true;
							}
						}
					} 
					else if (entry.Key.Values[0] == "AutoProcessExternal") 
					{
						if (entry.Value.Values.Count > 0) 
						{
							if (entry.Value.Values[0] == "true") 
							{
								autoProcessExternal = true;
							}
						}
					} 
					else if (entry.Key.Values[0] == "ReminderDefault") 
					{
						if (entry.Value.Values.Count > 0) 
						{
							// int.Parse throws on text that is not a whole number or that
							// overflows Int32, so one bad stored value makes the whole constructor
							// fail.
							reminderDefault = int.Parse(entry.Value.Values[0]);
						}
					} 
					else if (entry.Key.Values[0] == "ReminderUpgradeTime") 
					{
						if (entry.Value.Values.Count > 0) 
						{
							reminderUpgradeTime = int.Parse(entry.Value.Values[0]);
						}
					} 
					else if (entry.Key.Values[0] == "DeleteUpdatedItems") 
					{
						if (entry.Value.Values.Count > 0) 
						{
							if (entry.Value.Values[0] == "true") 
							{
								deleteUpdatedItems = true;
							}
						}
					} 
					else if (entry.Key.Values[0] == "AutoProcess") 
					{
						if (entry.Value.Values.Count > 0) 
						{
							if (entry.Value.Values[0] == "true") 
							{
								autoProcess = true;
							}
						}
					} 
				}
			}
		}
		
		/// <summary>
		/// Builds all seven entries in a fixed order, one per option, each keyed by a String-typed
		/// name. An option at its default still gets an entry, but its value is null.
		/// </summary>
		internal IList<UserConfigurationDictionaryEntry> GetEntries()
		{
			List<UserConfigurationDictionaryEntry> entries = new List<UserConfigurationDictionaryEntry>();
			
			UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "RemoveForwardedMeetingNotifications");
			UserConfigurationDictionaryValue value = null;
			// A false flag is written with a null value rather than "false". Parse then reads it
			// back as false, so the round trip keeps the setting.
			if (removeForwardedMeetingNotifications) 
			{
				value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
			}
			UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
			entries.Add(entry);
			
			UserConfigurationDictionaryKey key2 = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "AutoProcessNewItems");
			UserConfigurationDictionaryValue value2 = null;
			if (autoProcessNewItems) 
			{
				value2 = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
			}
			UserConfigurationDictionaryEntry entry2 = new UserConfigurationDictionaryEntry(key2, value2);
			entries.Add(entry2);
			
			UserConfigurationDictionaryKey key3 = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "AutoProcessExternal");
			UserConfigurationDictionaryValue value3 = null;
			if (autoProcessExternal) 
			{
				value3 = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
			}
			UserConfigurationDictionaryEntry entry3 = new UserConfigurationDictionaryEntry(key3, value3);
			entries.Add(entry3);
			
			UserConfigurationDictionaryKey key4 = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ReminderDefault");
			UserConfigurationDictionaryValue value4 = null;
			// Zero and negative numbers are both written with a null value. A negative reminder
			// therefore reads back as 0, for example -5 is stored as no value and parses to 0.
			if (reminderDefault > 0) 
			{
				value4 = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, reminderDefault.ToString());
			}
			UserConfigurationDictionaryEntry entry4 = new UserConfigurationDictionaryEntry(key4, value4);
			entries.Add(entry4);
			
			UserConfigurationDictionaryKey key5 = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ReminderUpgradeTime");
			UserConfigurationDictionaryValue value5 = null;
			if (reminderUpgradeTime > 0) 
			{
				value5 = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, reminderUpgradeTime.ToString());
			}
			UserConfigurationDictionaryEntry entry5 = new UserConfigurationDictionaryEntry(key5, value5);
			entries.Add(entry5);
			
			UserConfigurationDictionaryKey key6 = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "DeleteUpdatedItems");
			UserConfigurationDictionaryValue value6 = null;
			if (deleteUpdatedItems) 
			{
				value6 = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
			}
			UserConfigurationDictionaryEntry entry6 = new UserConfigurationDictionaryEntry(key6, value6);
			entries.Add(entry6);
			
			UserConfigurationDictionaryKey key7 = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "AutoProcess");
			UserConfigurationDictionaryValue value7 = null;
			if (autoProcess) 
			{
				value7 = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
			}
			UserConfigurationDictionaryEntry entry7 = new UserConfigurationDictionaryEntry(key7, value7);
			entries.Add(entry7);

			return entries;
		}
		
		/// <summary>
        /// Represents a value indicating whether the existing meeting request is removed from the Inbox of the Delegate if a meeting request is forwarded to the Delegate. Default value is false.
        /// </summary>
        public bool RemoveForwardedMeetingNotifications
        {
            get 
			{ 
				return removeForwardedMeetingNotifications;
			}
            set 
			{ 
				removeForwardedMeetingNotifications = value;
			}
        }
		
		/// <summary>
        /// Represents whether the Calendar is automatically updated with all new calendar items as they are delivered into the Delegate's mailbox. Default value is false.
        /// </summary>
        public bool AutoProcessNewItems
        {
            get 
			{ 
				return autoProcessNewItems; 
			}
            set 
			{ 
				autoProcessNewItems = value;
			}
        }
		
		/// <summary>
        /// Represents whether meeting-related messages from outside the organization are automatically processed. Default value is false.
        /// </summary>
        public bool AutoProcessExternal
        {
            get 
			{ 
				return autoProcessExternal; 
			}
            set 
			{ 
				autoProcessExternal = value;
			}
        }
		
		/// <summary>
        /// Represents the default reminder time for calendar items. Default value is zero.
        /// </summary>
        public int ReminderDefault
        {
            get 
			{ 
				return reminderDefault; 
			}
            set 
			{ 
				reminderDefault = value;
			}
        }
		
		/// <summary>
        /// Represents the reminder upgrade time. Default value is zero.
        /// </summary>
        public int ReminderUpgradeTime
        {
            get 
			{ 
				return reminderUpgradeTime; 
			}
            set 
			{ 
				reminderUpgradeTime = value;
			}
        }
		
		/// <summary>
        /// Represents whether all older versions of a meeting request are automatically deleted if there are successive meetings requests and updates or cancellations not related to a specific calendar item. Default value is false.
        /// </summary>
        public bool DeleteUpdatedItems
        {
            get 
			{ 
				return deleteUpdatedItems; 
			}
            set 
			{ 
				deleteUpdatedItems = value;
			}
        }
		
		/// <summary>
        /// Represents whether to automatically accept incoming meeting requests and process responses. Default value is false.
        /// </summary>
        public bool AutoProcess
        {
            get 
			{ 
				return autoProcess; 
			}
            set 
			{ 
				autoProcess = value;
			}
        }
    }
}
