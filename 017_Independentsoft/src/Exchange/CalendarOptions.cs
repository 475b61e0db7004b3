/*
 * Converts calendar options between a user configuration dictionary and seven typed fields. The
 * internal constructor reads the dictionary: it matches each entry by the first string of its key
 * and copies the first string of its value into the matching field. Callers can change the fields
 * through the public properties. GetCalendarOptions then turns the fields back into dictionary
 * entries under the same key names, so reading and writing use one shared set of names. A new
 * instance, or one read from a dictionary without some keys, keeps false and 0 for those settings.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Every field starts at its language default of false or 0; that is what GetCalendarOptions
    /// writes for any setting that was never read or set.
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

        public CalendarOptions()
        {
        }

        /// <summary>
        /// Parse only ever raises flags and sets integers, so the result depends on the fields
        /// still holding their defaults when it runs.
        /// </summary>
        internal CalendarOptions(UserConfiguration userConfiguration)
        {
            Parse(userConfiguration);
        }

        private void Parse(UserConfiguration userConfiguration)
        {
            // Each entry's key is compared by its first value only; an entry whose key has no
            // values, or whose name matches none of the blocks below, is skipped. The continue at
            // the end of each block stops one entry from being tested against the remaining names.
            foreach (UserConfigurationDictionaryEntry entry in userConfiguration.Entries)
            {
                if (entry.Key.Values.Count > 0 && entry.Key.Values[0] == "DeleteNotificationsForFwdMeetingRequests")
                {
                    bool removeForwardedMeetingNotificationSet = false;

                    // Only the exact, case-sensitive string "true" counts. "True", "false" or an
                    // empty value list leave the flag false, and a later duplicate entry cannot
                    // clear a flag an earlier one raised.
                    if (entry.Value.Values.Count > 0 && entry.Value.Values[0] == "true")
                    {
                        removeForwardedMeetingNotificationSet = true;
                    }

                    if (removeForwardedMeetingNotificationSet)
                    {
                        removeForwardedMeetingNotifications = true;
                    }

                    continue;
                }
                
                // The key ProcessExternalMeetingMessages fills autoProcessNewItems, and the next
                // block's key ProcessMeetingMessages fills autoProcessExternal. GetCalendarOptions
                // writes the same key-to-field pairing, so a read followed by a write keeps each
                // value under its key.
                if (entry.Key.Values.Count > 0 && entry.Key.Values[0] == "ProcessExternalMeetingMessages")
                {
                    bool autoProcessNewItemsSet = false;

                    if (entry.Value.Values.Count > 0 && entry.Value.Values[0] == "true")
                    {
                        autoProcessNewItemsSet = true;
                    }

                    if (autoProcessNewItemsSet)
                    {
                        autoProcessNewItems = true;
                    }

                    continue;
                }

                if (entry.Key.Values.Count > 0 && entry.Key.Values[0] == "ProcessMeetingMessages")
                {
                    bool autoProcessExternalSet = false;

                    if (entry.Value.Values.Count > 0 && entry.Value.Values[0] == "true")
                    {
                        autoProcessExternalSet = true;
                    }

                    if (autoProcessExternalSet)
                    {
                        autoProcessExternal = true;
                    }

                    continue;
                }

                if (entry.Key.Values.Count > 0 && entry.Key.Values[0] == "ReminderDefaultTime")
                {
                    if (entry.Value.Values.Count > 0)
                    {
                        // int.Parse throws FormatException for non-numeric text and
                        // OverflowException outside the Int32 range. If the key appears twice, the
                        // last value wins: "15" and then "30" leaves 30.
                        reminderDefault = int.Parse(entry.Value.Values[0]);
                    }

                    continue;
                }

                if (entry.Key.Values.Count > 0 && entry.Key.Values[0] == "ShorterIntervalReminderDefaultTime")
                {
                    if (entry.Value.Values.Count > 0)
                    {
                        // The parsing and last-one-wins rules from ReminderDefaultTime apply here
                        // too.
                        reminderUpgradeTime = int.Parse(entry.Value.Values[0]);
                    }

                    continue;
                }

                if (entry.Key.Values.Count > 0 && entry.Key.Values[0] == "DeleteUpdateNotificationForMeetings")
                {
                    bool deleteUpdatedItemsSet = false;

                    if (entry.Value.Values.Count > 0 && entry.Value.Values[0] == "true")
                    {
                        deleteUpdatedItemsSet = true;
                    }

                    if (deleteUpdatedItemsSet)
                    {
                        deleteUpdatedItems = true;
                    }

                    continue;
                }

                // Key names are matched exactly, so this spelling has to stay identical to the key
                // written in GetCalendarOptions.
                if (entry.Key.Values.Count > 0 && entry.Key.Values[0] == "UseBrowserForMeetingMessageProccessing")
                {
                    bool autoProccessSet = false;

                    if (entry.Value.Values.Count > 0 && entry.Value.Values[0] == "true")
                    {
                        autoProccessSet = true;
                    }

                    if (autoProccessSet)
                    {
                        autoProcess = true;
                    }

                    continue;
                }
            }
        }

        /// <summary>
        /// Each call builds a new list of seven entries, one per field. Every key has the String
        /// type. Flags become Boolean values with the text "true" or "false", and the two reminder
        /// fields become Integer32 values holding their decimal text.
        /// </summary>
        internal IList<UserConfigurationDictionaryEntry> GetCalendarOptions()
        {
            IList<UserConfigurationDictionaryEntry> entries = new List<UserConfigurationDictionaryEntry>();

            UserConfigurationDictionaryKey key1 = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "DeleteNotificationsForFwdMeetingRequests");
            UserConfigurationDictionaryValue value1 = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");

            if (removeForwardedMeetingNotifications)
            {
                value1 = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
            }

            UserConfigurationDictionaryKey key3 = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ProcessExternalMeetingMessages");
            UserConfigurationDictionaryValue value3 = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");

            if (autoProcessNewItems)
            {
                value3 = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
            }

            UserConfigurationDictionaryKey key4 = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ProcessMeetingMessages");
            UserConfigurationDictionaryValue value4 = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");

            if (autoProcessExternal)
            {
                value4 = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
            }

            UserConfigurationDictionaryKey key5 = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ReminderDefaultTime");
            // The integer text always comes from the current field, so a reminderDefault of 0 is
            // written as "0" and 15 as "15"; zero and negative values are still written.
            UserConfigurationDictionaryValue value5 = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, reminderDefault.ToString());

            if (reminderDefault > 0)
            {
                value5 = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, reminderDefault.ToString());
            }

            UserConfigurationDictionaryKey key6 = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ShorterIntervalReminderDefaultTime");
            UserConfigurationDictionaryValue value6 = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, reminderUpgradeTime.ToString());

            if (reminderUpgradeTime > 0)
            {
                value6 = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, reminderUpgradeTime.ToString());
            }

            UserConfigurationDictionaryKey key7 = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "DeleteUpdateNotificationForMeetings");
            UserConfigurationDictionaryValue value7 = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");

            if (deleteUpdatedItems)
            {
                value7 = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
            }

            UserConfigurationDictionaryKey key8 = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "UseBrowserForMeetingMessageProccessing");
            UserConfigurationDictionaryValue value8 = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");

            if (autoProcess)
            {
                value8 = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
            }

            // Entries are appended in a fixed order that does not depend on the field values:
            // forwarded-meeting deletion, the two processing flags, the two reminder times, update
            // deletion, then the browser flag.
            UserConfigurationDictionaryEntry entry1 = new UserConfigurationDictionaryEntry(key1, value1);
            entries.Add(entry1);
            UserConfigurationDictionaryEntry entry3 = new UserConfigurationDictionaryEntry(key3, value3);
            entries.Add(entry3);
            UserConfigurationDictionaryEntry entry4 = new UserConfigurationDictionaryEntry(key4, value4);
            entries.Add(entry4);
            UserConfigurationDictionaryEntry entry5 = new UserConfigurationDictionaryEntry(key5, value5);
            entries.Add(entry5);
            UserConfigurationDictionaryEntry entry6 = new UserConfigurationDictionaryEntry(key6, value6);
            entries.Add(entry6);
            UserConfigurationDictionaryEntry entry7 = new UserConfigurationDictionaryEntry(key7, value7);
            entries.Add(entry7);
            UserConfigurationDictionaryEntry entry8 = new UserConfigurationDictionaryEntry(key8, value8);
            entries.Add(entry8);

            // The list is not linked to this instance, so setting a property later does not change
            // a list that was already returned.
            return entries;
        }

        public bool RemoveForwardedMeetingNotifications
        {
            get { return removeForwardedMeetingNotifications; }
            set { removeForwardedMeetingNotifications = value; }
        }
        
        public bool AutoProcessNewItems
        {
            get { return autoProcessNewItems; }
            set { autoProcessNewItems = value; }
        }
        
        public bool AutoProcessExternal
        {
            get { return autoProcessExternal; }
            set { autoProcessExternal = value; }
        }
                
        public int ReminderDefault
        {
            get { return reminderDefault; }
            set { reminderDefault = value; }
        }
                
        public int ReminderUpgradeTime
        {
            get { return reminderUpgradeTime; }
            set { reminderUpgradeTime = value; }
        }
                
        public bool DeleteUpdatedItems
        {
            get { return deleteUpdatedItems; }
            set { deleteUpdatedItems = value; }
        }
        
        public bool AutoProcess
        {
            get { return autoProcess; }
            set { autoProcess = value; }
        }
    }
}
