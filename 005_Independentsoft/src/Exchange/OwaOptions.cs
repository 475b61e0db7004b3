/*
 * Holds a user's web mail option settings as typed fields and converts them to and from the
 * key/value entries of a UserConfiguration dictionary. The internal constructor passes a
 * UserConfiguration to Load. Load walks its entries once and uses the first string of each key to
 * pick a field. It parses the first value string into that field as text, as an Int32, or as a
 * flag that only the exact text "true" sets; sendAsMruAddresses instead gathers every value
 * string. Callers read or change the fields through the public properties, and Save then builds a
 * fresh entry list in a fixed order. Save writes every flag but leaves out null or empty strings,
 * an empty address list, and numbers below each field's floor of 0 or 1, so a load followed by a
 * save can drop entries.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Provides user Outlook Web App options and settings information
    /// </summary>
    public class OwaOptions
    {
        #region Member Variables
        
        /// <summary>
        /// Null until Load meets a timeFormat key that has at least one value string. Save skips it
        /// while it is null or empty, so an empty string assigned through TimeFormat never reaches
        /// the output.
        /// </summary>
        private string timeFormat;
        /// <summary>
        /// Flags start false, and Load can only raise them to true, never lower them. Save writes
        /// this flag on every call, as the Boolean text "true" or "false", whatever its value.
        /// </summary>
        private bool showWeekNumbers;
        private string signatureText;
        private string signatureHtml;
        private string timeZone;
        /// <summary>
        /// Numeric fields start at 0. Save writes firstWeekOfYear only when it is above 0, so the
        /// default leaves the key out of the output entirely.
        /// </summary>
        private int firstWeekOfYear;
        private bool enableReminders;
        private bool enableReminderSound;
        private string dateFormat;
        private int hourIncrement;
        private bool isOptimizedForAccessibility;
        private int weekStartDay;
        private int formatBarState;
        private bool showTreeInListView;
        /// <summary>
        /// Unlike most numeric fields, Save writes this one whenever it is 0 or more. A fresh
        /// instance still emits markAsReadDelayTime as "0", and only a negative value keeps it out.
        /// </summary>
        private int markAsReadDelayTime;
        private int nextSelection;
        private int spellingDictionaryLanguage;
        private int conversationSortOrder;
        private bool checkNameInContactsFirst;
        private bool spellingCheckBeforeSend;
        private int readReceipt;
        private string themeStorageId;
        private bool spellingIgnoreUpperCase;
        private bool emptyDeletedItemsOnLogoff;
        private int previewMarkAsRead;
        private bool autoAddSignature;
        private bool autoAddSignatureOnReply;
        private bool alwaysShowFrom;
        private bool hideDeletedItems;
        private int sendAsItemsCopiedTo;
        private bool spellingIgnoreMixedDigits;
        private bool alwaysShowBcc;
        private int sendOnBehalfOfCopiedTo;
        private bool isQuicklinksBarVisible;
        private int composeMarkup;
        private int newItemNotify;
        private string fontName;
        private string fontColor;
        private int fontSize;
        private int fontFlags;
        private int globalReadingPanePosition;
        private bool showPreviewTextInListView;
        private bool showSenderOnTopInListView;
        private bool isFocusedInboxEnabled;
        private int globalReadingPanePositionReact;
        private int userOptionsMigrationState;
        private int globalListViewTypeReact;
        private int displayDensityMode;
        private bool showInlinePreviews;
        private bool isDarkModeTheme;
        /// <summary>
        /// Kept as the raw first value string with no parsing. Save writes it back as a String
        /// value only when it is non-empty.
        /// </summary>
        private string firstOWAReactMailLogon;
        private int favoritesBitFlags;
        private int conversationSortOrderReact;
        private bool isReplyAllTheDefaultResponse;
        /// <summary>
        /// Created with the instance, so Load can append to it right away without creating it
        /// first. Load adds to this list, and the read-only SendAsMruAddresses property returns
        /// this same object, so callers edit it in place and Save sees their edits.
        /// </summary>
        private IList<string> sendAsMruAddresses = new List<string>();

        #endregion

        #region Constructors
                
        /// <summary>
        /// Creates a new Outlook Web App options instance.
        /// </summary>        
        public OwaOptions()
        {            
        }
        
        /// <summary>
        /// Builds the options from a stored configuration. Fields start at their defaults, then
        /// Load overwrites only those whose keys appear, so an absent key leaves false, 0, null or
        /// an empty list in place. e must not be null, because Load reads e.Entries straight away.
        /// </summary>
        internal OwaOptions(UserConfiguration e)
        {
            // Runs exactly once per instance. An exception from Int32.Parse inside Load propagates
            // out of this constructor, so the caller never receives a partly loaded object.
            Load(e);
        }

        #endregion

        /// <summary>
        /// Matches each dictionary entry to one field by comparing the key's first string with a
        /// fixed name, and reads only the first value string, except for sendAsMruAddresses. Each
        /// matched block ends with continue, so the later name tests are skipped. A key that
        /// matches no name falls through every test and is ignored. The names are compared with
        /// C#'s ordinal, case-sensitive string equality, so a key "TimeFormat" would not fill
        /// timeFormat.
        /// </summary>
        private void Load(UserConfiguration e)
        {
            // Entries are handled in stored order. When a key repeats, a later text or number
            // overwrites an earlier one, a flag already set to true stays true, and address values
            // keep piling up in the list.
            foreach (UserConfigurationDictionaryEntry entry in e.Entries)
            {
                // An entry whose key holds no strings is passed over by every test, because each
                // test repeats this guard before it reads Values[0]. Such an entry changes
                // nothing.
                if (entry.Key.Values.Count > 0)
                {
                    // Example: a key "timeFormat" with value strings ["H:mm", "x"] sets timeFormat
                    // to "H:mm". Every string after the first is ignored.
                    if (entry.Key.Values[0] == "timeFormat")
                    {
                        // If the value list is empty, no continue runs and the loop tries the
                        // remaining names. None of them can equal this key, so timeFormat keeps
                        // its earlier value.
                        if (entry.Value.Values.Count > 0)
                        {
                            timeFormat = entry.Value.Values[0];
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "showWeekNumbers")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Only the exact text "true" sets the flag. "True", "1" or "false"
                            // leave it as it was, which for a freshly built instance is false.
                            if (entry.Value.Values[0] == "true")
                            {
                                showWeekNumbers = true;
                            }

                            // This continue sits outside the "true" test, so an entry holding
                            // "false" still ends the search for this key rather than falling
                            // through.
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    // The signature text is taken whole from the first value string, with no
                    // trimming or conversion, so any line breaks in it are kept as stored.
                    if (entry.Key.Values[0] == "signatureText")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            signatureText = entry.Value.Values[0];
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    // Filled separately from signatureText. Load never derives one signature from
                    // the other, so a configuration holding only signatureHtml leaves
                    // signatureText null.
                    if (entry.Key.Values[0] == "signatureHtml")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            signatureHtml = entry.Value.Values[0];
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    // Kept as opaque text. Nothing here checks it against any list of time zones,
                    // so an unknown name is stored and written back unchanged.
                    if (entry.Key.Values[0] == "timeZone")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            timeZone = entry.Value.Values[0];
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "firstWeekOfYear")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Int32.Parse accepts an optional sign and surrounding white space, so
                            // " 2 " yields 2. Non-numeric text throws FormatException and a number
                            // beyond Int32 throws OverflowException, and either one abandons the
                            // rest of Load.
                            firstWeekOfYear = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "enableReminders")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // The same exact-text rule as showWeekNumbers applies here. A stored
                            // "yes" counts as off, yet it still ends this entry's processing.
                            if (entry.Value.Values[0] == "true")
                            {
                                enableReminders = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "enableReminderSound")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Read independently of enableReminders. Load does not tie the two
                            // flags together, so the sound flag can be true while reminders are
                            // off.
                            if (entry.Value.Values[0] == "true")
                            {
                                enableReminderSound = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "dateFormat")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Copied verbatim, like timeFormat. Load does not check that the date
                            // and time formats agree with each other.
                            dateFormat = entry.Value.Values[0];
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "hourIncrement")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Example: "30" gives 30, which Save writes back as "30". "0" gives 0,
                            // which Save omits, so a stored zero does not survive a load followed
                            // by a save.
                            hourIncrement = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "isOptimizedForAccessibility")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            if (entry.Value.Values[0] == "true")
                            {
                                // Raised only by an exact "true". Any other first value leaves the
                                // flag at its current value and moves on to the next entry.
                                isOptimizedForAccessibility = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "weekStartDay")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // A stored "0" parses to 0, the same as the default, and Save's
                            // above-zero test then leaves weekStartDay out. Any value from 1
                            // upward round-trips unchanged.
                            weekStartDay = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "formatBarState")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Parsed like the other numbers. A negative or zero result is held in
                            // memory, but Save drops it because this key uses the above-zero test.
                            formatBarState = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "showTreeInListView")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            if (entry.Value.Values[0] == "true")
                            {
                                // Follows the exact "true" rule. Because flags are only ever
                                // raised during Load, a later duplicate entry saying "false"
                                // cannot clear an earlier "true".
                                showTreeInListView = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "markAsReadDelayTime")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Unlike weekStartDay, a parsed 0 here survives a round trip, because
                            // Save's test for this key is zero or more. A parsed "-5" would be
                            // held but not written.
                            markAsReadDelayTime = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "nextSelection")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Parsed as a plain Int32 with no range check. Save writes it back
                            // only when it is above 0.
                            nextSelection = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "spellingDictionaryLanguage")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Stored as a plain number, with no mapping to any culture or language
                            // object. Save writes it only when it is above 0.
                            spellingDictionaryLanguage = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "conversationSortOrder")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Separate from conversationSortOrderReact further down. Load fills
                            // each one only from its own key, and Save uses an above-zero test for
                            // this one but zero-or-more for the other.
                            conversationSortOrder = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "checkNameInContactsFirst")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            if (entry.Value.Values[0] == "true")
                            {
                                // Set only by the exact text "true". Other values end the search
                                // for this key without changing the field.
                                checkNameInContactsFirst = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "spellingCheckBeforeSend")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            if (entry.Value.Values[0] == "true")
                            {
                                // Same exact "true" rule. Note that the key name is compared
                                // case-sensitively, so "SpellingCheckBeforeSend" would be ignored.
                                spellingCheckBeforeSend = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "readReceipt")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Parsed with Int32.Parse. Malformed text throws and stops the whole
                            // load, not just this one key.
                            readReceipt = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "themeStorageId")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Copied as text. A stored empty string becomes "" here, and Save then
                            // omits the key, so an empty theme id is dropped on the next save.
                            themeStorageId = entry.Value.Values[0];
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "spellingIgnoreUpperCase")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            if (entry.Value.Values[0] == "true")
                            {
                                // Exact "true" only. The flag does not affect any other field
                                // during Load.
                                spellingIgnoreUpperCase = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "emptyDeletedItemsOnLogoff")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            if (entry.Value.Values[0] == "true")
                            {
                                // Exact "true" only. This is a stored preference; Load performs no
                                // deletion or other action based on it.
                                emptyDeletedItemsOnLogoff = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "previewMarkAsRead")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Saved with the zero-or-more test, so a loaded "0" is written back as
                            // "0". A negative value is kept in memory but left out of the output.
                            previewMarkAsRead = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "autoAddSignature")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            if (entry.Value.Values[0] == "true")
                            {
                                // Raised only by "true". It is independent of
                                // autoAddSignatureOnReply, which has its own key below.
                                autoAddSignature = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "autoAddSignatureOnReply")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            if (entry.Value.Values[0] == "true")
                            {
                                // Set independently of autoAddSignature. Load keeps the two flags
                                // apart, so either can be on while the other is off.
                                autoAddSignatureOnReply = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "alwaysShowFrom")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            if (entry.Value.Values[0] == "true")
                            {
                                // Exact "true" only. Any other first value leaves the flag false
                                // on a fresh instance.
                                alwaysShowFrom = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "hideDeletedItems")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            if (entry.Value.Values[0] == "true")
                            {
                                // Exact "true" only. Load does not filter or hide any items; it
                                // only records the stored preference.
                                hideDeletedItems = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "sendAsItemsCopiedTo")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Parsed as a plain number. Save writes it only when it is above 0, so
                            // a stored 0 disappears on the next save.
                            sendAsItemsCopiedTo = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "spellingIgnoreMixedDigits")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            if (entry.Value.Values[0] == "true")
                            {
                                // Exact "true" only. It has no link to spellingIgnoreUpperCase or
                                // spellingCheckBeforeSend during Load.
                                spellingIgnoreMixedDigits = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "alwaysShowBcc")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            if (entry.Value.Values[0] == "true")
                            {
                                // Exact "true" only. A second entry with the same key cannot turn
                                // the flag back off.
                                alwaysShowBcc = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "sendOnBehalfOfCopiedTo")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Parsed like sendAsItemsCopiedTo but stored separately. The two
                            // numbers never influence each other.
                            sendOnBehalfOfCopiedTo = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "isQuicklinksBarVisible")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            if (entry.Value.Values[0] == "true")
                            {
                                // Exact "true" only. This is the last flag before the run of font
                                // and markup settings.
                                isQuicklinksBarVisible = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "composeMarkup")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Parsed as an Int32 and written back only when it is above 0.
                            composeMarkup = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "newItemNotify")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Saved with the zero-or-more test, so a stored "0" round-trips, while
                            // a negative value is held but not written.
                            newItemNotify = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "fontName")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Kept as the stored text. The font name is not checked against
                            // installed fonts.
                            fontName = entry.Value.Values[0];
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "fontColor")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Kept as whatever text was stored. No colour parsing or validation
                            // happens here.
                            fontColor = entry.Value.Values[0];
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "fontSize")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Example: "10" gives 10 and is written back as "10". "0" gives 0 and
                            // is omitted by Save's above-zero test.
                            fontSize = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "fontFlags")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Parsed as a whole Int32. Load keeps the number as it is and does not
                            // split out individual bits.
                            fontFlags = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "globalReadingPanePosition")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Saved with the zero-or-more test. A stored "0" is preserved, unlike
                            // the above-zero fields such as fontSize.
                            globalReadingPanePosition = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "showPreviewTextInListView")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            if (entry.Value.Values[0] == "true")
                            {
                                // Exact "true" only. Flags are never lowered during Load, so the
                                // default false holds unless a "true" entry appears.
                                showPreviewTextInListView = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "showSenderOnTopInListView")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            if (entry.Value.Values[0] == "true")
                            {
                                // Exact "true" only. The field is independent of
                                // showPreviewTextInListView.
                                showSenderOnTopInListView = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "isFocusedInboxEnabled")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            if (entry.Value.Values[0] == "true")
                            {
                                // Exact "true" only. Any other first value is read and discarded.
                                isFocusedInboxEnabled = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "globalReadingPanePositionReact")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Separate from globalReadingPanePosition. Each is filled only from
                            // its own key, and both use Save's zero-or-more test.
                            globalReadingPanePositionReact = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "userOptionsMigrationState")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Parsed as an Int32 and written back whenever it is 0 or more, so a
                            // fresh instance emits it as "0".
                            userOptionsMigrationState = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "globalListViewTypeReact")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Zero-or-more on save, like the other numeric fields here with a
                            // React suffix. A negative value is held but left out.
                            globalListViewTypeReact = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "displayDensityMode")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Parsed as an Int32. Save writes it whenever it is not negative.
                            displayDensityMode = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "showInlinePreviews")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            if (entry.Value.Values[0] == "true")
                            {
                                // Exact "true" only. The flag is recorded, not acted on, during
                                // Load.
                                showInlinePreviews = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "isDarkModeTheme")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            if (entry.Value.Values[0] == "true")
                            {
                                // Exact "true" only. Load does not touch themeStorageId or any
                                // other theme field when this flag is set.
                                isDarkModeTheme = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "firstOWAReactMailLogon")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Unlike the numeric keys, this value is taken as text with no
                            // parsing, so Load never throws on its content.
                            firstOWAReactMailLogon = entry.Value.Values[0];
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "favoritesBitFlags")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Parsed as a whole Int32 and saved whenever it is 0 or more.
                            // Individual bits are not examined here.
                            favoritesBitFlags = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "conversationSortOrderReact")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            // Saved with the zero-or-more test, whereas conversationSortOrder
                            // needs a value above zero. A loaded 0 therefore survives here but not
                            // there.
                            conversationSortOrderReact = Int32.Parse(entry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    if (entry.Key.Values[0] == "isReplyAllTheDefaultResponse")
                    {
                        if (entry.Value.Values.Count > 0)
                        {
                            if (entry.Value.Values[0] == "true")
                            {
                                // The last single-value flag. It is set only by the exact text
                                // "true".
                                isReplyAllTheDefaultResponse = true;
                            }

                            continue;
                        }
                    }
                }

                if (entry.Key.Values.Count > 0)
                {
                    // The one multi-valued setting: every value string is taken, not just the
                    // first. There is no continue because this is the final test. Values are
                    // appended after whatever the list already holds, so a second
                    // sendAsMruAddresses entry extends the first rather than replacing it, and an
                    // empty value list adds nothing.
                    if (entry.Key.Values[0] == "sendAsMruAddresses")
                    {
                        foreach (string value in entry.Value.Values)
                        {
                            // Strings are added in stored order with no duplicate check, so the
                            // values ["a", "a"] give two items.
                            sendAsMruAddresses.Add(value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new entry list from the current field values in a fixed order that does not
        /// depend on the order Load read them. Every key is typed String. Values are typed String,
        /// Integer32, Boolean or StringArray, with numbers and flags first turned into text. Flags
        /// are always emitted, while strings, numbers and the address list appear only when they
        /// pass a per-field test. With all fields at their defaults the list holds 32 entries: 22
        /// flags and 10 numbers whose test is zero or more.
        /// </summary>
        internal IList<UserConfigurationDictionaryEntry> Save()
        {
            // A fresh list is made on each call. Calling Save twice gives two separate lists, and
            // neither call changes the instance's fields.
            IList<UserConfigurationDictionaryEntry> list = new List<UserConfigurationDictionaryEntry>();
            
            // Null and empty are both skipped. With timeFormat set to "", no timeFormat entry is
            // produced at all, which is not the same as writing an empty string.
            if (timeFormat != null && timeFormat.Length > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "timeFormat");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.String, timeFormat);
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                        
            // Flags are written whether true or false, so the output always carries a
            // showWeekNumbers entry; this branch gives it the value text "true".
            if (showWeekNumbers)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "showWeekNumbers");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                // The false branch differs only in the value text "false". The value type stays
                // Boolean and the key stays the same.
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "showWeekNumbers");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // The same null-or-empty rule as timeFormat. Signature text containing line breaks is
            // written back as one String value.
            if (signatureText != null && signatureText.Length > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "signatureText");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.String, signatureText);
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Checked independently of signatureText, so either, both or neither signature entry
            // can appear in the list.
            if (signatureHtml != null && signatureHtml.Length > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "signatureHtml");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.String, signatureHtml);
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Written only when non-empty. The text goes out exactly as held, with no checking.
            if (timeZone != null && timeZone.Length > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "timeZone");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.String, timeZone);
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Above zero only. firstWeekOfYear 3 yields an Integer32 entry with the text "3",
            // while 0 or any negative value yields no entry.
            if (firstWeekOfYear > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "firstWeekOfYear");
                // ToString renders a positive int as plain decimal digits, which Load's
                // Int32.Parse turns back into the same number.
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, firstWeekOfYear.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Always written. A false value produces an explicit "false" entry rather than no
            // entry.
            if (enableReminders)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "enableReminders");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "enableReminders");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                        
            // Always written, like every flag, independent of enableReminders.
            if (enableReminderSound)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "enableReminderSound");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "enableReminderSound");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Written only when non-empty, just as timeFormat is. The two format strings are
            // checked separately.
            if (dateFormat != null && dateFormat.Length > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "dateFormat");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.String, dateFormat);
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Example: hourIncrement 15 gives the Integer32 text "15", while 0 gives no entry at
            // all.
            if (hourIncrement > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "hourIncrement");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, hourIncrement.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Always written as "true" or "false".
            if (isOptimizedForAccessibility)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "isOptimizedForAccessibility");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "isOptimizedForAccessibility");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Above zero only, so a weekStartDay of 0 leaves the key out of the list rather than
            // writing "0".
            if (weekStartDay > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "weekStartDay");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, weekStartDay.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Above zero only. A 0 or a negative value produces no entry.
            if (formatBarState > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "formatBarState");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, formatBarState.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Always written, whatever its value.
            if (showTreeInListView)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "showTreeInListView");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "showTreeInListView");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Zero or more, unlike the neighbouring numeric checks. A default 0 is written as "0",
            // and only a negative value such as -1 leaves the key out.
            if (markAsReadDelayTime >= 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "markAsReadDelayTime");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, markAsReadDelayTime.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Above zero only. A stored 0 loaded earlier is dropped here.
            if (nextSelection > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "nextSelection");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, nextSelection.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Above zero only. The number is written as decimal text with no mapping.
            if (spellingDictionaryLanguage > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "spellingDictionaryLanguage");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, spellingDictionaryLanguage.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Above zero only, in contrast to the zero-or-more test used for
            // conversationSortOrderReact.
            if (conversationSortOrder > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "conversationSortOrder");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, conversationSortOrder.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Always written as a Boolean entry.
            if (checkNameInContactsFirst)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "checkNameInContactsFirst");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "checkNameInContactsFirst");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Always written as a Boolean entry.
            if (spellingCheckBeforeSend)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "spellingCheckBeforeSend");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "spellingCheckBeforeSend");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Above zero only, so readReceipt 0 produces no entry.
            if (readReceipt > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "readReceipt");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, readReceipt.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }

            // Written only when the id is non-empty. An empty string set through ThemeStorageId
            // removes the key from the output.
            if (themeStorageId != null && themeStorageId.Length > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "themeStorageId");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.String, themeStorageId);
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Always written, true or false.
            if (spellingIgnoreUpperCase)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "spellingIgnoreUpperCase");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "spellingIgnoreUpperCase");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Always written. The value reflects the field as it stands at the time Save is
            // called.
            if (emptyDeletedItemsOnLogoff)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "emptyDeletedItemsOnLogoff");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "emptyDeletedItemsOnLogoff");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Zero or more, so the default 0 is emitted as "0". A negative value is the only way
            // to keep this key out.
            if (previewMarkAsRead >= 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "previewMarkAsRead");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, previewMarkAsRead.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Always written, independent of autoAddSignatureOnReply.
            if (autoAddSignature)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "autoAddSignature");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "autoAddSignature");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Always written, independent of autoAddSignature.
            if (autoAddSignatureOnReply)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "autoAddSignatureOnReply");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "autoAddSignatureOnReply");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Always written as "true" or "false".
            if (alwaysShowFrom)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "alwaysShowFrom");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "alwaysShowFrom");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Always written as "true" or "false".
            if (hideDeletedItems)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "hideDeletedItems");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "hideDeletedItems");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Above zero only. For example, 2 is written as "2" and 0 is left out.
            if (sendAsItemsCopiedTo > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "sendAsItemsCopiedTo");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, sendAsItemsCopiedTo.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Always written.
            if (spellingIgnoreMixedDigits)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "spellingIgnoreMixedDigits");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "spellingIgnoreMixedDigits");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Always written.
            if (alwaysShowBcc)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "alwaysShowBcc");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "alwaysShowBcc");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Above zero only, the same rule as sendAsItemsCopiedTo.
            if (sendOnBehalfOfCopiedTo > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "sendOnBehalfOfCopiedTo");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, sendOnBehalfOfCopiedTo.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Always written. This is the last flag before the font-related entries.
            if (isQuicklinksBarVisible)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "isQuicklinksBarVisible");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "isQuicklinksBarVisible");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Above zero only, so the default 0 produces no composeMarkup entry.
            if (composeMarkup > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "composeMarkup");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, composeMarkup.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Zero or more, so the default 0 is written. Only a negative value suppresses the key.
            if (newItemNotify >= 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "newItemNotify");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, newItemNotify.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Written only when non-empty. The name is passed through as it stands.
            if (fontName != null && fontName.Length > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "fontName");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.String, fontName);
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Written only when non-empty, with the text unchanged.
            if (fontColor != null && fontColor.Length > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "fontColor");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.String, fontColor);
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Above zero only. For example, fontSize 12 gives "12", while 0 gives no entry.
            if (fontSize > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "fontSize");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, fontSize.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Above zero only, so a fontFlags value of 0 is indistinguishable from an absent key
            // after saving.
            if (fontFlags > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "fontFlags");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, fontFlags.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Zero or more, so the default 0 is written as "0".
            if (globalReadingPanePosition >= 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "globalReadingPanePosition");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, globalReadingPanePosition.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Always written.
            if (showPreviewTextInListView)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "showPreviewTextInListView");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "showPreviewTextInListView");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Always written.
            if (showSenderOnTopInListView)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "showSenderOnTopInListView");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "showSenderOnTopInListView");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Always written.
            if (isFocusedInboxEnabled)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "isFocusedInboxEnabled");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "isFocusedInboxEnabled");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Zero or more, like globalReadingPanePosition, so both pane entries appear by
            // default.
            if (globalReadingPanePositionReact >= 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "globalReadingPanePositionReact");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, globalReadingPanePositionReact.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Zero or more. A fresh instance emits "0" for this key.
            if (userOptionsMigrationState >= 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "userOptionsMigrationState");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, userOptionsMigrationState.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Zero or more. Only a negative value leaves it out.
            if (globalListViewTypeReact >= 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "globalListViewTypeReact");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, globalListViewTypeReact.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Zero or more, so a default 0 is written as "0".
            if (displayDensityMode >= 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "displayDensityMode");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, displayDensityMode.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Always written.
            if (showInlinePreviews)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "showInlinePreviews");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "showInlinePreviews");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Always written. No theme id is written or removed as a side effect.
            if (isDarkModeTheme)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "isDarkModeTheme");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "isDarkModeTheme");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                        
            // Written only when non-empty, as the same raw text Load stored.
            if (firstOWAReactMailLogon != null && firstOWAReactMailLogon.Length > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "firstOWAReactMailLogon");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.String, firstOWAReactMailLogon);
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Zero or more, so the value is emitted even when no bits are set.
            if (favoritesBitFlags >= 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "favoritesBitFlags");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, favoritesBitFlags.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
                                    
            // Zero or more, which differs from conversationSortOrder's above-zero test.
            if (conversationSortOrderReact >= 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "conversationSortOrderReact");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, conversationSortOrderReact.ToString());
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // Always written. This is the last flag in the fixed output order.
            if (isReplyAllTheDefaultResponse)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "isReplyAllTheDefaultResponse");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "isReplyAllTheDefaultResponse");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }
            
            // An empty list produces no entry, so clearing SendAsMruAddresses removes the key from
            // the output rather than writing an empty array.
            if (sendAsMruAddresses != null && (sendAsMruAddresses.Count > 0))
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "sendAsMruAddresses");
                // The list object itself is handed to the value, typed StringArray, so all
                // addresses travel in one entry.
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.StringArray, sendAsMruAddresses);
                UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(key, value);
                list.Add(entry);
            }

            // Entries appear in the field order above, not in the order Load read them.
            return list;
        }

        #region Public Properties        

        /// <summary>
        /// A plain pass-through. Assigning null or "" makes Save leave the timeFormat key out.
        /// </summary>
        public string TimeFormat
        {
            get
            {
                return timeFormat;
            }
            set
            {                
                timeFormat = value;
            }
        }

        /// <summary>
        /// Whatever is set here is written by Save, whether true or false.
        /// </summary>
        public bool ShowWeekNumbers
        {
            get
            {
                return showWeekNumbers;
            }
            set
            {                
                showWeekNumbers = value;
            }
        }

        /// <summary>
        /// No validation on set. An empty value is treated like null when saving.
        /// </summary>
        public string SignatureText
        {
            get
            {
                return signatureText;
            }
            set
            {                
                signatureText = value;
            }
        }

        /// <summary>
        /// Stored separately from SignatureText. Setting one never changes the other.
        /// </summary>
        public string SignatureHtml
        {
            get
            {
                return signatureHtml;
            }
            set
            {                
                signatureHtml = value;
            }
        }

        /// <summary>
        /// Accepts any text. Save writes it unchanged when it is non-empty.
        /// </summary>
        public string TimeZone
        {
            get
            {
                return timeZone;
            }
            set
            {                
                timeZone = value;
            }
        }

        /// <summary>
        /// Values of 0 or below are held here but not written by Save. No range is checked when the
        /// value is set.
        /// </summary>
        public int FirstWeekOfYear
        {
            get
            {
                return firstWeekOfYear;
            }
            set
            {                
                firstWeekOfYear = value;
            }
        }

        /// <summary>
        /// Always saved as an explicit flag.
        /// </summary>
        public bool EnableReminders
        {
            get
            {
                return enableReminders;
            }
            set
            {                
                enableReminders = value;
            }
        }

        /// <summary>
        /// Always saved, and independent of EnableReminders.
        /// </summary>
        public bool EnableReminderSound
        {
            get
            {
                return enableReminderSound;
            }
            set
            {                
                enableReminderSound = value;
            }
        }

        /// <summary>
        /// An empty value here means no dateFormat entry in the saved list.
        /// </summary>
        public string DateFormat
        {
            get
            {
                return dateFormat;
            }
            set
            {                
                dateFormat = value;
            }
        }

        /// <summary>
        /// Save emits it only when it is above 0.
        /// </summary>
        public int HourIncrement
        {
            get
            {
                return hourIncrement;
            }
            set
            {                
                hourIncrement = value;
            }
        }

        /// <summary>
        /// Always saved as "true" or "false".
        /// </summary>
        public bool IsOptimizedForAccessibility
        {
            get
            {
                return isOptimizedForAccessibility;
            }
            set
            {
                isOptimizedForAccessibility = value;
            }
        }

        /// <summary>
        /// Save emits it only when it is above 0. A value of 0 is held but not written.
        /// </summary>
        public int WeekStartDay
        {
            get
            {
                return weekStartDay;
            }
            set
            {                
                weekStartDay = value;
            }
        }

        /// <summary>
        /// Save emits it only when it is above 0.
        /// </summary>
        public int FormatBarState
        {
            get
            {
                return formatBarState;
            }
            set
            {                
                formatBarState = value;
            }
        }

        /// <summary>
        /// Always saved.
        /// </summary>
        public bool ShowTreeInListView
        {
            get
            {
                return showTreeInListView;
            }
            set
            {                
                showTreeInListView = value;
            }
        }

        /// <summary>
        /// Saved whenever it is 0 or more. Set a negative value to keep it out of the list.
        /// </summary>
        public int MarkAsReadDelayTime
        {
            get
            {
                return markAsReadDelayTime;
            }
            set
            {                
                markAsReadDelayTime = value;
            }
        }

        /// <summary>
        /// Saved only when it is above 0.
        /// </summary>
        public int NextSelection
        {
            get
            {
                return nextSelection;
            }
            set
            {                
                nextSelection = value;
            }
        }

        /// <summary>
        /// Saved only when it is above 0, as decimal text.
        /// </summary>
        public int SpellingDictionaryLanguage
        {
            get
            {
                return spellingDictionaryLanguage;
            }
            set
            {                
                spellingDictionaryLanguage = value;
            }
        }

        /// <summary>
        /// Saved only when it is above 0.
        /// </summary>
        public int ConversationSortOrder
        {
            get
            {
                return conversationSortOrder;
            }
            set
            {                
                conversationSortOrder = value;
            }
        }

        /// <summary>
        /// Always saved.
        /// </summary>
        public bool CheckNameInContactsFirst
        {
            get
            {
                return checkNameInContactsFirst;
            }
            set
            {                
                checkNameInContactsFirst = value;
            }
        }

        /// <summary>
        /// Always saved.
        /// </summary>
        public bool SpellingCheckBeforeSend
        {
            get
            {
                return spellingCheckBeforeSend;
            }
            set
            {                
                spellingCheckBeforeSend = value;
            }
        }
                        
        /// <summary>
        /// Saved only when it is above 0.
        /// </summary>
        public int ReadReceipt
        {
            get
            {
                return readReceipt;
            }
            set
            {                
                readReceipt = value;
            }
        }

        /// <summary>
        /// Saved only when it is non-empty.
        /// </summary>
        public string ThemeStorageId
        {
            get
            {
                return themeStorageId;
            }
            set
            {                
                themeStorageId = value;
            }
        }

        /// <summary>
        /// Always saved.
        /// </summary>
        public bool SpellingIgnoreUpperCase
        {
            get
            {
                return spellingIgnoreUpperCase;
            }
            set
            {                
                spellingIgnoreUpperCase = value;
            }
        }

        /// <summary>
        /// Always saved. Setting it here performs no deletion.
        /// </summary>
        public bool EmptyDeletedItemsOnLogoff
        {
            get
            {
                return emptyDeletedItemsOnLogoff;
            }
            set
            {                
                emptyDeletedItemsOnLogoff = value;
            }
        }

        /// <summary>
        /// Saved whenever it is 0 or more.
        /// </summary>
        public int PreviewMarkAsRead
        {
            get
            {
                return previewMarkAsRead;
            }
            set
            {                
                previewMarkAsRead = value;
            }
        }

        /// <summary>
        /// Always saved.
        /// </summary>
        public bool AutoAddSignature
        {
            get
            {
                return autoAddSignature;
            }
            set
            {                
                autoAddSignature = value;
            }
        }

        /// <summary>
        /// Always saved, independent of AutoAddSignature.
        /// </summary>
        public bool AutoAddSignatureOnReply
        {
            get
            {
                return autoAddSignatureOnReply;
            }
            set
            {                
                autoAddSignatureOnReply = value;
            }
        }

        /// <summary>
        /// Always saved.
        /// </summary>
        public bool AlwaysShowFrom
        {
            get
            {
                return alwaysShowFrom;
            }
            set
            {                
                alwaysShowFrom = value;
            }
        }

        /// <summary>
        /// Always saved.
        /// </summary>
        public bool HideDeletedItems
        {
            get
            {
                return hideDeletedItems;
            }
            set
            {                
                hideDeletedItems = value;
            }
        }

        /// <summary>
        /// Saved only when it is above 0.
        /// </summary>
        public int SendAsItemsCopiedTo
        {
            get
            {
                return sendAsItemsCopiedTo;
            }
            set
            {                
                sendAsItemsCopiedTo = value;
            }
        }

        /// <summary>
        /// Always saved.
        /// </summary>
        public bool SpellingIgnoreMixedDigits
        {
            get
            {
                return spellingIgnoreMixedDigits;
            }
            set
            {                
                spellingIgnoreMixedDigits = value;
            }
        }

        /// <summary>
        /// Always saved.
        /// </summary>
        public bool AlwaysShowBcc
        {
            get
            {
                return alwaysShowBcc;
            }
            set
            {                
                alwaysShowBcc = value;
            }
        }

        /// <summary>
        /// Saved only when it is above 0.
        /// </summary>
        public int SendOnBehalfOfCopiedTo
        {
            get
            {
                return sendOnBehalfOfCopiedTo;
            }
            set
            {                
                sendOnBehalfOfCopiedTo = value;
            }
        }

        /// <summary>
        /// Always saved.
        /// </summary>
        public bool IsQuicklinksBarVisible
        {
            get
            {
                return isQuicklinksBarVisible;
            }
            set
            {                
                isQuicklinksBarVisible = value;
            }
        }

        /// <summary>
        /// Saved only when it is above 0.
        /// </summary>
        public int ComposeMarkup
        {
            get
            {
                return composeMarkup;
            }
            set
            {                
                composeMarkup = value;
            }
        }

        /// <summary>
        /// Saved whenever it is 0 or more.
        /// </summary>
        public int NewItemNotify
        {
            get
            {
                return newItemNotify;
            }
            set
            {                
                newItemNotify = value;
            }
        }

        /// <summary>
        /// Saved only when it is non-empty.
        /// </summary>
        public string FontName
        {
            get
            {
                return fontName;
            }
            set
            {                
                fontName = value;
            }
        }

        /// <summary>
        /// Saved only when it is non-empty. The text is not parsed as a colour.
        /// </summary>
        public string FontColor
        {
            get
            {
                return fontColor;
            }
            set
            {                
                fontColor = value;
            }
        }

        /// <summary>
        /// Saved only when it is above 0.
        /// </summary>
        public int FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {                
                fontSize = value;
            }
        }

        /// <summary>
        /// Saved only when it is above 0, as one whole number.
        /// </summary>
        public int FontFlags
        {
            get
            {
                return fontFlags;
            }
            set
            {                
                fontFlags = value;
            }
        }

        /// <summary>
        /// Saved whenever it is 0 or more.
        /// </summary>
        public int GlobalReadingPanePosition
        {
            get
            {
                return globalReadingPanePosition;
            }
            set
            {                
                globalReadingPanePosition = value;
            }
        }

        /// <summary>
        /// Always saved.
        /// </summary>
        public bool ShowPreviewTextInListView
        {
            get
            {
                return showPreviewTextInListView;
            }
            set
            {                
                showPreviewTextInListView = value;
            }
        }

        /// <summary>
        /// Always saved.
        /// </summary>
        public bool ShowSenderOnTopInListView
        {
            get
            {
                return showSenderOnTopInListView;
            }
            set
            {                
                showSenderOnTopInListView = value;
            }
        }

        /// <summary>
        /// Always saved.
        /// </summary>
        public bool IsFocusedInboxEnabled
        {
            get
            {
                return isFocusedInboxEnabled;
            }
            set
            {                
                isFocusedInboxEnabled = value;
            }
        }

        /// <summary>
        /// Saved whenever it is 0 or more, independent of GlobalReadingPanePosition.
        /// </summary>
        public int GlobalReadingPanePositionReact
        {
            get
            {
                return globalReadingPanePositionReact;
            }
            set
            {
                globalReadingPanePositionReact = value;
            }
        }

        /// <summary>
        /// Saved whenever it is 0 or more.
        /// </summary>
        public int UserOptionsMigrationState
        {
            get
            {
                return userOptionsMigrationState;
            }
            set
            {
                userOptionsMigrationState = value;
            }
        }

        /// <summary>
        /// Saved whenever it is 0 or more.
        /// </summary>
        public int GlobalListViewTypeReact
        {
            get
            {
                return globalListViewTypeReact;
            }
            set
            {
                globalListViewTypeReact = value;
            }
        }

        /// <summary>
        /// Saved whenever it is 0 or more.
        /// </summary>
        public int DisplayDensityMode
        {
            get
            {
                return displayDensityMode;
            }
            set
            {                
                displayDensityMode = value;
            }
        }

        /// <summary>
        /// Always saved.
        /// </summary>
        public bool ShowInlinePreviews
        {
            get
            {
                return showInlinePreviews;
            }
            set
            {                
                showInlinePreviews = value;
            }
        }

        /// <summary>
        /// Always saved.
        /// </summary>
        public bool IsDarkModeTheme
        {
            get
            {
                return isDarkModeTheme;
            }
            set
            {                
                isDarkModeTheme = value;
            }
        }

        /// <summary>
        /// Held as raw text and saved only when it is non-empty.
        /// </summary>
        public string FirstOWAReactMailLogon
        {
            get
            {
                return firstOWAReactMailLogon;
            }
            set
            {                
                firstOWAReactMailLogon = value;
            }
        }

        /// <summary>
        /// Saved whenever it is 0 or more.
        /// </summary>
        public int FavoritesBitFlags
        {
            get
            {
                return favoritesBitFlags;
            }
            set
            {                
                favoritesBitFlags = value;
            }
        }

        /// <summary>
        /// Saved whenever it is 0 or more.
        /// </summary>
        public int ConversationSortOrderReact
        {
            get
            {
                return conversationSortOrderReact;
            }
            set
            {                
                conversationSortOrderReact = value;
            }
        }

        /// <summary>
        /// Always saved.
        /// </summary>
        public bool IsReplyAllTheDefaultResponse
        {
            get
            {
                return isReplyAllTheDefaultResponse;
            }
            set
            {                
                isReplyAllTheDefaultResponse = value;
            }
        }

        /// <summary>
        /// Getter only. Callers change addresses by editing the returned list, which is the same
        /// list Save reads, so additions made here appear in the next Save.
        /// </summary>
        public IList<string> SendAsMruAddresses
        {
            get
            {
                return sendAsMruAddresses;
            }
        }

        #endregion
    }
}
