/*
 * Holds a mailbox's web-client option settings as typed fields and converts them to and from a
 * list of user-configuration dictionary entries keyed by setting name. The internal constructor
 * takes a UserConfiguration and runs Load once. Load walks its entries, matches the first key
 * string against each known name, and reads the first value as text, as an integer or as a
 * lowercase "true" flag; SendAsMruAddresses instead collects every value.
 * GetXmlPropertiesDictionaryEntry goes the other way, building entries in a fixed order from the
 * current fields and leaving out empty text, some zero or negative integers and an empty address
 * list. The public constructor starts from defaults: null strings, zero integers, false flags and
 * an empty list.
 */
using System;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Each setting lives in a private field behind a plain get/set property, so callers can change
    /// any value between loading and saving. No property checks its input. The only range checks
    /// are the thresholds applied when entries are built for saving, so an out-of-range value set
    /// here is silently left out of the output rather than rejected.
    /// </summary>
    public class OwaOptions
    {
        /// <summary>
        /// Copied verbatim from the first value of a TimeFormat entry. It is saved as a String
        /// entry only when it is neither null nor empty, so setting it to "" removes the setting
        /// from the output rather than writing an empty value.
        /// </summary>
        private string timeFormat;

        public string TimeFormat
        {
            get { return timeFormat; }
            set { timeFormat = value; }
        }

        /// <summary>
        /// Load sets this to true only for the exact lowercase value "true"; any other value, such
        /// as "True" or "1", leaves it false. It is written on every save, as Boolean "true" or
        /// "false".
        /// </summary>
        private bool showWeekNumbers;

        public bool ShowWeekNumbers
        {
            get { return showWeekNumbers; }
            set { showWeekNumbers = value; }
        }

        /// <summary>
        /// Plain-text signature taken unchanged from the SignatureText entry. It is read and
        /// written independently of signatureHtml, and nothing in this class keeps the two in step.
        /// </summary>
        private string signatureText;

        public string SignatureText
        {
            get { return signatureText; }
            set { signatureText = value; }
        }

        /// <summary>
        /// Read and written as an opaque string: no markup parsing or escaping happens here. An
        /// empty string is dropped on save exactly like null.
        /// </summary>
        private string signatureHtml;

        public string SignatureHtml
        {
            get { return signatureHtml; }
            set { signatureHtml = value; }
        }

        /// <summary>
        /// Kept as the raw stored text, with no conversion to an offset or a time zone object.
        /// Omitted on save when null or empty.
        /// </summary>
        private string timeZone;

        public string TimeZone
        {
            get { return timeZone; }
            set { timeZone = value; }
        }

        /// <summary>
        /// Parsed with int.Parse on load. It is written as Integer32 only when greater than zero,
        /// so both 0 and negative numbers are absent from the output.
        /// </summary>
        private int firstWeekOfYear;

        public int FirstWeekOfYear
        {
            get { return firstWeekOfYear; }
            set { firstWeekOfYear = value; }
        }

        /// <summary>
        /// Follows the same flag rule as the other booleans here: only "true" sets it on load, and
        /// both states are written on save.
        /// </summary>
        private bool enableReminders;

        public bool EnableReminders
        {
            get { return enableReminders; }
            set { enableReminders = value; }
        }

        /// <summary>
        /// Stored separately from enableReminders. Nothing here makes one depend on the other, so a
        /// true sound flag with reminders off is written exactly as it stands.
        /// </summary>
        private bool enableReminderSound;

        public bool EnableReminderSound
        {
            get { return enableReminderSound; }
            set { enableReminderSound = value; }
        }

        /// <summary>
        /// Raw format text that is never checked against any pattern syntax. Written only when
        /// non-empty.
        /// </summary>
        private string dateFormat;

        public string DateFormat
        {
            get { return dateFormat; }
            set { dateFormat = value; }
        }

        /// <summary>
        /// Parsed on load but emitted only when positive. A caller that sets it to 0 therefore gets
        /// no HourIncrement entry at all, rather than one holding "0".
        /// </summary>
        private int hourIncrement;

        public int HourIncrement
        {
            get { return hourIncrement; }
            set { hourIncrement = value; }
        }

        /// <summary>
        /// Load only ever assigns true to this flag. A later duplicate entry carrying "false"
        /// therefore cannot clear it within the same load.
        /// </summary>
        private bool isOptimizedForAccessibility;

        public bool IsOptimizedForAccessibility
        {
            get { return isOptimizedForAccessibility; }
            set { isOptimizedForAccessibility = value; }
        }

        /// <summary>
        /// Integer read with int.Parse and written only when above zero. A stored 0 therefore loads
        /// as 0 but is not written back.
        /// </summary>
        private int weekStartDay;

        public int WeekStartDay
        {
            get { return weekStartDay; }
            set { weekStartDay = value; }
        }

        /// <summary>
        /// Opaque integer state. The same greater-than-zero rule as weekStartDay decides whether it
        /// is saved.
        /// </summary>
        private int formatBarState;

        public int FormatBarState
        {
            get { return formatBarState; }
            set { formatBarState = value; }
        }

        /// <summary>
        /// Flag written on every save. A default instance sends "false" for it.
        /// </summary>
        private bool showTreeInListView;

        public bool ShowTreeInListView
        {
            get { return showTreeInListView; }
            set { showTreeInListView = value; }
        }

        /// <summary>
        /// Unlike most integers here, this one is saved when it is zero as well as when it is
        /// positive (&gt;= 0). A default instance therefore writes "0" for it, and only negative
        /// values are left out.
        /// </summary>
        private int markAsReadDelayTime;

        public int MarkAsReadDelayTime
        {
            get { return markAsReadDelayTime; }
            set { markAsReadDelayTime = value; }
        }

        /// <summary>
        /// Integer kept from the NextSelection entry. Saved only when positive.
        /// </summary>
        private int nextSelection;

        public int NextSelection
        {
            get { return nextSelection; }
            set { nextSelection = value; }
        }

        /// <summary>
        /// Numeric code kept as a plain int, with no lookup or validation. Saved only when
        /// positive.
        /// </summary>
        private int spellingDictionaryLanguage;

        public int SpellingDictionaryLanguage
        {
            get { return spellingDictionaryLanguage; }
            set { spellingDictionaryLanguage = value; }
        }

        /// <summary>
        /// Saved only when positive. It is independent of conversationSortOrderReact, which is
        /// saved under the &gt;= 0 rule instead.
        /// </summary>
        private int conversationSortOrder;

        public int ConversationSortOrder
        {
            get { return conversationSortOrder; }
            set { conversationSortOrder = value; }
        }

        /// <summary>
        /// Flag that loads as true only from the exact value "true". It is written back in both
        /// states.
        /// </summary>
        private bool checkNameInContactsFirst;

        public bool CheckNameInContactsFirst
        {
            get { return checkNameInContactsFirst; }
            set { checkNameInContactsFirst = value; }
        }

        /// <summary>
        /// Flag read and written with the same exact-"true" rule as the other booleans in this
        /// class.
        /// </summary>
        private bool spellingCheckBeforeSend;

        public bool SpellingCheckBeforeSend
        {
            get { return spellingCheckBeforeSend; }
            set { spellingCheckBeforeSend = value; }
        }

        /// <summary>
        /// Integer saved only when positive. After a save, a value of 0 cannot be told apart from
        /// an absent entry.
        /// </summary>
        private int readReceipt;

        public int ReadReceipt
        {
            get { return readReceipt; }
            set { readReceipt = value; }
        }

        /// <summary>
        /// Opaque identifier text, copied as-is. Omitted on save when null or empty.
        /// </summary>
        private string themeStorageId;

        public string ThemeStorageId
        {
            get { return themeStorageId; }
            set { themeStorageId = value; }
        }

        /// <summary>
        /// Flag with no link to the other spelling settings. Each spelling option is loaded and
        /// saved on its own.
        /// </summary>
        private bool spellingIgnoreUpperCase;

        public bool SpellingIgnoreUpperCase
        {
            get { return spellingIgnoreUpperCase; }
            set { spellingIgnoreUpperCase = value; }
        }

        /// <summary>
        /// Flag handled by the exact-"true" load rule. It is written as "true" or "false" on every
        /// save.
        /// </summary>
        private bool emptyDeletedItemsOnLogoff;

        public bool EmptyDeletedItemsOnLogoff
        {
            get { return emptyDeletedItemsOnLogoff; }
            set { emptyDeletedItemsOnLogoff = value; }
        }

        /// <summary>
        /// Saved when zero or positive. For example, a freshly constructed object emits
        /// PreviewMarkAsRead with the value "0".
        /// </summary>
        private int previewMarkAsRead;

        public int PreviewMarkAsRead
        {
            get { return previewMarkAsRead; }
            set { previewMarkAsRead = value; }
        }

        /// <summary>
        /// Independent of the signature strings: it is emitted even when both signatureText and
        /// signatureHtml are null or empty.
        /// </summary>
        private bool autoAddSignature;

        public bool AutoAddSignature
        {
            get { return autoAddSignature; }
            set { autoAddSignature = value; }
        }

        /// <summary>
        /// Kept separately from autoAddSignature, so either flag can be true while the other is
        /// false.
        /// </summary>
        private bool autoAddSignatureOnReply;

        public bool AutoAddSignatureOnReply
        {
            get { return autoAddSignatureOnReply; }
            set { autoAddSignatureOnReply = value; }
        }

        /// <summary>
        /// Flag that is written in both states and set on load only by "true".
        /// </summary>
        private bool alwaysShowFrom;

        public bool AlwaysShowFrom
        {
            get { return alwaysShowFrom; }
            set { alwaysShowFrom = value; }
        }

        /// <summary>
        /// Flag with the same load and save rule as the other booleans.
        /// </summary>
        private bool hideDeletedItems;

        public bool HideDeletedItems
        {
            get { return hideDeletedItems; }
            set { hideDeletedItems = value; }
        }

        /// <summary>
        /// Integer kept verbatim. Saved only when positive.
        /// </summary>
        private int sendAsItemsCopiedTo;

        public int SendAsItemsCopiedTo
        {
            get { return sendAsItemsCopiedTo; }
            set { sendAsItemsCopiedTo = value; }
        }

        /// <summary>
        /// Flag loaded and saved independently of spellingIgnoreUpperCase.
        /// </summary>
        private bool spellingIgnoreMixedDigits;

        public bool SpellingIgnoreMixedDigits
        {
            get { return spellingIgnoreMixedDigits; }
            set { spellingIgnoreMixedDigits = value; }
        }

        /// <summary>
        /// Flag with the exact-"true" load rule. It is written on every save.
        /// </summary>
        private bool alwaysShowBcc;

        public bool AlwaysShowBcc
        {
            get { return alwaysShowBcc; }
            set { alwaysShowBcc = value; }
        }

        /// <summary>
        /// Saved only when positive, the same rule as sendAsItemsCopiedTo.
        /// </summary>
        private int sendOnBehalfOfCopiedTo;

        public int SendOnBehalfOfCopiedTo
        {
            get { return sendOnBehalfOfCopiedTo; }
            set { sendOnBehalfOfCopiedTo = value; }
        }

        /// <summary>
        /// Flag written on every save. A default instance emits "false".
        /// </summary>
        private bool isQuicklinksBarVisible;

        public bool IsQuicklinksBarVisible
        {
            get { return isQuicklinksBarVisible; }
            set { isQuicklinksBarVisible = value; }
        }

        /// <summary>
        /// Saved only when positive. A stored 0 is read back but not written again.
        /// </summary>
        private int composeMarkup;

        public int ComposeMarkup
        {
            get { return composeMarkup; }
            set { composeMarkup = value; }
        }

        /// <summary>
        /// Saved under the &gt;= 0 rule, so its default of 0 is emitted and only negative values
        /// are dropped.
        /// </summary>
        private int newItemNotify;

        public int NewItemNotify
        {
            get { return newItemNotify; }
            set { newItemNotify = value; }
        }

        /// <summary>
        /// Font name text copied as-is. Omitted on save when null or empty.
        /// </summary>
        private string fontName;

        public string FontName
        {
            get { return fontName; }
            set { fontName = value; }
        }

        /// <summary>
        /// Kept exactly as the stored text, with no parsing into a colour value. Omitted on save
        /// when null or empty.
        /// </summary>
        private string fontColor;

        public string FontColor
        {
            get { return fontColor; }
            set { fontColor = value; }
        }

        /// <summary>
        /// For example, the value "12" loads as 12 and is written back as Integer32 "12". A value
        /// of 0 is omitted on save.
        /// </summary>
        private int fontSize;

        public int FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }

        /// <summary>
        /// Handled as a whole number, with no bit-level interpretation in this class. Saved only
        /// when positive.
        /// </summary>
        private int fontFlags;

        public int FontFlags
        {
            get { return fontFlags; }
            set { fontFlags = value; }
        }

        /// <summary>
        /// Saved under the &gt;= 0 rule, so 0 is written and negatives are dropped.
        /// </summary>
        private int globalReadingPanePosition;

        public int GlobalReadingPanePosition
        {
            get { return globalReadingPanePosition; }
            set { globalReadingPanePosition = value; }
        }

        /// <summary>
        /// Flag handled by the common boolean rule: "true" sets it, and both states are saved.
        /// </summary>
        private bool showPreviewTextInListView;

        public bool ShowPreviewTextInListView
        {
            get { return showPreviewTextInListView; }
            set { showPreviewTextInListView = value; }
        }

        /// <summary>
        /// Flag independent of showPreviewTextInListView. Each one is read and written on its own.
        /// </summary>
        private bool showSenderOnTopInListView;

        public bool ShowSenderOnTopInListView
        {
            get { return showSenderOnTopInListView; }
            set { showSenderOnTopInListView = value; }
        }

        /// <summary>
        /// Flag written on every save. It is set on load only by the exact text "true".
        /// </summary>
        private bool isFocusedInboxEnabled;

        public bool IsFocusedInboxEnabled
        {
            get { return isFocusedInboxEnabled; }
            set { isFocusedInboxEnabled = value; }
        }

        /// <summary>
        /// Stored apart from globalReadingPanePosition, and neither field updates the other. It is
        /// saved under the &gt;= 0 rule.
        /// </summary>
        private int globalReadingPanePositionReact;

        public int GlobalReadingPanePositionReact
        {
            get { return globalReadingPanePositionReact; }
            set { globalReadingPanePositionReact = value; }
        }

        /// <summary>
        /// Integer saved when zero or positive. A default instance writes "0".
        /// </summary>
        private int userOptionsMigrationState;

        public int UserOptionsMigrationState
        {
            get { return userOptionsMigrationState; }
            set { userOptionsMigrationState = value; }
        }

        /// <summary>
        /// Integer with the &gt;= 0 save rule, so a negative value is the only way to keep it out
        /// of the output.
        /// </summary>
        private int globalListViewTypeReact;

        public int GlobalListViewTypeReact
        {
            get { return globalListViewTypeReact; }
            set { globalListViewTypeReact = value; }
        }

        /// <summary>
        /// Integer saved when zero or positive, like the other &gt;= 0 settings.
        /// </summary>
        private int displayDensityMode;

        public int DisplayDensityMode
        {
            get { return displayDensityMode; }
            set { displayDensityMode = value; }
        }

        /// <summary>
        /// Flag set on load only by "true" and written in both states.
        /// </summary>
        private bool showInlinePreviews;

        public bool ShowInlinePreviews
        {
            get { return showInlinePreviews; }
            set { showInlinePreviews = value; }
        }

        /// <summary>
        /// Stored apart from themeStorageId, and nothing here keeps the two consistent.
        /// </summary>
        private bool isDarkModeTheme;

        public bool IsDarkModeTheme
        {
            get { return isDarkModeTheme; }
            set { isDarkModeTheme = value; }
        }

        /// <summary>
        /// Kept as the stored string, with no parsing or conversion. Omitted on save when null or
        /// empty.
        /// </summary>
        private string firstOWAReactMailLogon;

        public string FirstOWAReactMailLogon
        {
            get { return firstOWAReactMailLogon; }
            set { firstOWAReactMailLogon = value; }
        }

        /// <summary>
        /// Treated as a whole integer and saved when zero or positive.
        /// </summary>
        private int favoritesBitFlags;

        public int FavoritesBitFlags
        {
            get { return favoritesBitFlags; }
            set { favoritesBitFlags = value; }
        }

        /// <summary>
        /// Saved under the &gt;= 0 rule, unlike conversationSortOrder, which needs a positive
        /// value.
        /// </summary>
        private int conversationSortOrderReact;

        public int ConversationSortOrderReact
        {
            get { return conversationSortOrderReact; }
            set { conversationSortOrderReact = value; }
        }

        /// <summary>
        /// Flag using the common exact-"true" load rule. It is written on every save.
        /// </summary>
        private bool isReplyAllTheDefaultResponse;

        public bool IsReplyAllTheDefaultResponse
        {
            get { return isReplyAllTheDefaultResponse; }
            set { isReplyAllTheDefaultResponse = value; }
        }

        /// <summary>
        /// Starts as an empty List&lt;string&gt;. Load appends each value of a SendAsMruAddresses
        /// entry, and the save path emits the list as one StringArray entry only when it holds at
        /// least one string.
        /// </summary>
        private System.Collections.Generic.IList<string> sendAsMruAddresses = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Read-only property that returns the live list, so callers add, remove or clear addresses
        /// in place. The class never replaces this list with another one.
        /// </summary>
        public System.Collections.Generic.IList<string> SendAsMruAddresses
        {
            get { return sendAsMruAddresses; }
        }

        /// <summary>
        /// Leaves every setting at its default: null strings, zero integers, false flags and an
        /// empty address list. Saving such an instance still yields every boolean entry as "false"
        /// and each &gt;= 0 integer as "0", while the text settings, the &gt; 0 integers and the
        /// address list are left out.
        /// </summary>
        public OwaOptions()
        {
        }

        /// <summary>
        /// Builds an instance from a stored configuration by running Load once over its entries. A
        /// null argument makes the Entries access in Load throw NullReferenceException. Any
        /// int.Parse failure during Load also escapes from this constructor, so no partially loaded
        /// object is returned.
        /// </summary>
        internal OwaOptions(UserConfiguration userConfiguration)
        {
            // All fields are still at their defaults when Load starts. That is why flag branches
            // need only set true and can leave false untouched.
            Load(userConfiguration);
        }

        /// <summary>
        /// Walks the entries once. For each entry, a chain of checks compares the first key string
        /// with each setting name in turn, using case-sensitive ordinal ==. On a match that has at
        /// least one value, the first value is converted and continue moves to the next entry.
        /// Unknown names, and entries with an empty key list, fall through every check and are
        /// ignored. Key or value strings beyond the first are ignored, except for
        /// SendAsMruAddresses. When a name repeats, the later entry wins for text and integers, a
        /// flag stays true once set, and addresses accumulate.
        /// </summary>
        private void Load(UserConfiguration userConfiguration)
        {
            // Entry order matters only for repeated names. Otherwise each setting is picked up
            // wherever it appears in the list.
            foreach (UserConfigurationDictionaryEntry dictionaryEntry in userConfiguration.Entries)
            {
                // Every check repeats this count test before indexing [0]. Without it, an entry
                // with no key strings would fail on the index instead of being skipped.
                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    // The comparison is exact: "timeformat" or " TimeFormat" do not match, so such
                    // an entry falls through to the later checks and is ignored.
                    if (dictionaryEntry.Key.Values[0] == "TimeFormat")
                    {
                        // If the matching entry has no value strings, continue is not reached.
                        // Control drops into the later checks, none of which can match this name,
                        // so the field keeps its previous value.
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Only the first value string is kept. For example, values ["H:mm",
                            // "h:mm tt"] set timeFormat to "H:mm".
                            timeFormat = dictionaryEntry.Value.Values[0];
                            // Once this entry has been used, the remaining name checks are
                            // skipped.
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "ShowWeekNumbers")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // The test is case-sensitive: "true" sets the flag, while "True", "1"
                            // or "false" leave it as it was, which for a new instance is false.
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                showWeekNumbers = true;
                            }

                            // Reached for any value, so a value other than "true" still ends
                            // processing of this entry without changing the flag.
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "SignatureText")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // A second SignatureText entry later in the list replaces this value,
                            // because each match simply overwrites the field.
                            signatureText = dictionaryEntry.Value.Values[0];
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "SignatureHtml")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Stored without escaping or validation. The save path writes the same
                            // text back when it is non-empty.
                            signatureHtml = dictionaryEntry.Value.Values[0];
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "TimeZone")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Taken as the raw first value. No zone lookup happens, so an unknown
                            // zone name is stored just as readily as a known one.
                            timeZone = dictionaryEntry.Value.Values[0];
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "FirstWeekOfYear")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // int.Parse uses the current culture and accepts surrounding white
                            // space and a leading sign. For example, "2" gives 2, while "2.0", ""
                            // or "abc" throw FormatException and a value above Int32.MaxValue
                            // throws OverflowException. Any of these ends the whole load.
                            firstWeekOfYear = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "EnableReminders")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // There is no else branch, so "false" in the stored data and an
                                // absent entry both leave enableReminders false on a fresh
                                // instance.
                                enableReminders = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "EnableReminderSound")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // Set independently of enableReminders. A stored "true" here is
                                // kept even if reminders themselves are off.
                                enableReminderSound = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "DateFormat")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Copied as-is. A later DateFormat entry would overwrite this value.
                            dateFormat = dictionaryEntry.Value.Values[0];
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "HourIncrement")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // A stored negative value such as "-5" parses to -5 here but is not
                            // written back, because the save path requires hourIncrement > 0.
                            hourIncrement = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "IsOptimizedForAccessibility")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // Once this flag is true, a later duplicate entry with "false"
                                // cannot reset it, because this branch never assigns false.
                                isOptimizedForAccessibility = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "WeekStartDay")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // For example, "0" parses to 0, which the save path then leaves out
                            // because it requires a positive value.
                            weekStartDay = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "FormatBarState")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Parsed as a plain integer. Leading or trailing spaces are accepted
                            // by int.Parse, but a non-numeric value throws and stops the load.
                            formatBarState = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "ShowTreeInListView")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // Set only for the exact value "true". Both states are written
                                // back on save.
                                showTreeInListView = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "MarkAsReadDelayTime")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // For example, "0" parses to 0 and, unlike weekStartDay, is written
                            // back, because this setting uses the >= 0 save rule.
                            markAsReadDelayTime = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "NextSelection")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Overwrites any earlier NextSelection value. Only positive results
                            // survive a later save.
                            nextSelection = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "SpellingDictionaryLanguage")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // The number is kept without checking it against any list of codes.
                            // Parse failures propagate just like the other integer settings.
                            spellingDictionaryLanguage = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "ConversationSortOrder")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Stored separately from ConversationSortOrderReact, which has its own
                            // branch further down the chain.
                            conversationSortOrder = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "CheckNameInContactsFirst")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // Exact-"true" test, with no assignment for other values.
                                checkNameInContactsFirst = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "SpellingCheckBeforeSend")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // Same rule as the other flags: "true" sets it, and anything else
                                // leaves the current value.
                                spellingCheckBeforeSend = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "ReadReceipt")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // For example, "1" gives 1, which is saved again. "0" gives 0, which
                            // the save path drops.
                            readReceipt = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "ThemeStorageId")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Copied as the raw first value, with no format check on the
                            // identifier.
                            themeStorageId = dictionaryEntry.Value.Values[0];
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "SpellingIgnoreUpperCase")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // Flag set only for "true". Stored independently of the
                                // mixed-digits spelling flag.
                                spellingIgnoreUpperCase = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "EmptyDeletedItemsOnLogoff")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // Set only by "true". Other stored text leaves the default false
                                // in place.
                                emptyDeletedItemsOnLogoff = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "PreviewMarkAsRead")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Zero and positive results are both written back later, because this
                            // setting uses the >= 0 rule.
                            previewMarkAsRead = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "AutoAddSignature")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // Set only by "true". Whether a signature text exists has no
                                // effect on this flag.
                                autoAddSignature = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "AutoAddSignatureOnReply")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // Independent of autoAddSignature, so the two flags can load to
                                // different values.
                                autoAddSignatureOnReply = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "AlwaysShowFrom")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // Exact-"true" rule. No else branch, so the field stays false for
                                // other values.
                                alwaysShowFrom = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "HideDeletedItems")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // Set only for "true". A duplicate entry with "false" later in the
                                // list is ignored for this flag.
                                hideDeletedItems = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "SendAsItemsCopiedTo")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Parsed with int.Parse. Only a positive result is written back on
                            // save.
                            sendAsItemsCopiedTo = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "SpellingIgnoreMixedDigits")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // Flag set only for "true", independent of the upper-case spelling
                                // flag.
                                spellingIgnoreMixedDigits = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "AlwaysShowBcc")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // Set only by "true". Other values leave the field unchanged.
                                alwaysShowBcc = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "SendOnBehalfOfCopiedTo")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Parsed with int.Parse. A zero result loads here but is omitted when
                            // saving.
                            sendOnBehalfOfCopiedTo = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "IsQuicklinksBarVisible")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // Exact-"true" rule, the same as every other flag branch.
                                isQuicklinksBarVisible = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "ComposeMarkup")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Parsed integer that is written back only when positive.
                            composeMarkup = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "NewItemNotify")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Parsed integer that is written back when zero or positive.
                            newItemNotify = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "FontName")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Copied as the raw first value. An empty value string sets the field
                            // to "", which the save path then omits.
                            fontName = dictionaryEntry.Value.Values[0];
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "FontColor")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Kept as text. A later FontColor entry replaces it.
                            fontColor = dictionaryEntry.Value.Values[0];
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "FontSize")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // For example, " 14 " parses to 14 because int.Parse allows
                            // surrounding white space. "14pt" throws FormatException.
                            fontSize = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "FontFlags")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Parsed as a whole integer. Values of 0 or below are not written
                            // back.
                            fontFlags = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "GlobalReadingPanePosition")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Stored on its own, with no link to the React variant that is parsed
                            // further down.
                            globalReadingPanePosition = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "ShowPreviewTextInListView")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // Flag set only for "true", written in both states on save.
                                showPreviewTextInListView = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "ShowSenderOnTopInListView")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // Exact-"true" rule, independent of the preview-text flag.
                                showSenderOnTopInListView = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "IsFocusedInboxEnabled")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // Set only for the lowercase value "true".
                                isFocusedInboxEnabled = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "GlobalReadingPanePositionReact")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Parsed into a separate field from GlobalReadingPanePosition. Both
                            // use the >= 0 save rule.
                            globalReadingPanePositionReact = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "UserOptionsMigrationState")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Parsed integer, saved again when zero or positive.
                            userOptionsMigrationState = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "GlobalListViewTypeReact")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Parsed integer under the >= 0 save rule. For example, a stored "0"
                            // round-trips as "0".
                            globalListViewTypeReact = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "DisplayDensityMode")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Parsed integer, written back unless it is negative.
                            displayDensityMode = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "ShowInlinePreviews")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // Set only by "true". Both states are emitted on save.
                                showInlinePreviews = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "IsDarkModeTheme")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // Set only by "true". It does not affect themeStorageId.
                                isDarkModeTheme = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "FirstOWAReactMailLogon")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // The first value is stored as text, with no conversion.
                            firstOWAReactMailLogon = dictionaryEntry.Value.Values[0];
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "FavoritesBitFlags")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Parsed as a plain integer. For example, "3" becomes 3 and is saved
                            // again as "3".
                            favoritesBitFlags = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "ConversationSortOrderReact")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            // Kept separately from conversationSortOrder, even when both names
                            // appear in the same configuration.
                            conversationSortOrderReact = int.Parse(dictionaryEntry.Value.Values[0]);
                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    if (dictionaryEntry.Key.Values[0] == "IsReplyAllTheDefaultResponse")
                    {
                        if (dictionaryEntry.Value.Values.Count > 0)
                        {
                            if (dictionaryEntry.Value.Values[0] == "true")
                            {
                                // Exact-"true" rule. This is the last flag checked in the chain.
                                isReplyAllTheDefaultResponse = true;
                            }

                            continue;
                        }
                    }
                }

                if (dictionaryEntry.Key.Values.Count > 0)
                {
                    // This branch has no value-count check: an entry with no values still matches,
                    // adds nothing and ends with continue.
                    if (dictionaryEntry.Key.Values[0] == "SendAsMruAddresses")
                    {
                        // Every value is appended in order, not only the first. For example,
                        // values ["first", "second"] add two strings. Load appends without
                        // clearing, so a second SendAsMruAddresses entry extends the list and
                        // repeated strings are kept as duplicates.
                        foreach (string sendAsMruAddressValue in dictionaryEntry.Value.Values)
                        {
                            // Adds through the property, which returns the same list held in
                            // sendAsMruAddresses.
                            SendAsMruAddresses.Add(sendAsMruAddressValue);
                        }

                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a fresh list of entries from the current fields, in the order the fields are
        /// declared. Every key is typed String, and each value is typed by the field kind: String
        /// for text, Boolean for flags, Integer32 for integers and StringArray for the address
        /// list. Text is included only when non-empty, flags always, integers by a per-setting
        /// threshold (&gt; 0 or &gt;= 0), and the list only when it has items. Entries that Load
        /// ignored as unknown are not reproduced.
        /// </summary>
        internal System.Collections.Generic.IList<UserConfigurationDictionaryEntry> GetXmlPropertiesDictionaryEntry()
        {
            // A new list is made on each call. Adding to or removing from the returned list does
            // not change this object's fields.
            System.Collections.Generic.IList<UserConfigurationDictionaryEntry> dictionaryEntries = new System.Collections.Generic.List<UserConfigurationDictionaryEntry>();

            // Null and empty are both treated as unset here, so neither produces a TimeFormat
            // entry.
            if (timeFormat != null)
            {
                if (timeFormat.Length > 0)
                {
                    // The key type is String for every entry built in this method; only the value
                    // type varies.
                    UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "TimeFormat");
                    UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.String, timeFormat);
                    UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                    dictionaryEntries.Add(dictionaryEntry);
                }
            }

            // Flags are written in both states, so a saved configuration carries an explicit
            // "false" rather than dropping the entry.
            if (showWeekNumbers == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ShowWeekNumbers");
                // The lowercase "true" is exactly the text Load tests for, so a flag survives a
                // save-and-load round trip.
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ShowWeekNumbers");
                // Writing "false" instead of omitting the entry means a default instance still
                // produces a ShowWeekNumbers entry.
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Same null-then-empty guard as timeFormat. An empty signature is never written.
            if (signatureText != null)
            {
                if (signatureText.Length > 0)
                {
                    UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "SignatureText");
                    UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.String, signatureText);
                    UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                    dictionaryEntries.Add(dictionaryEntry);
                }
            }

            // Text is passed through unchanged. Load reads the same string back from the first
            // value.
            if (signatureHtml != null)
            {
                if (signatureHtml.Length > 0)
                {
                    UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "SignatureHtml");
                    UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.String, signatureHtml);
                    UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                    dictionaryEntries.Add(dictionaryEntry);
                }
            }

            // Omitted when null or empty. For example, "" produces no TimeZone entry.
            if (timeZone != null)
            {
                if (timeZone.Length > 0)
                {
                    UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "TimeZone");
                    UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.String, timeZone);
                    UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                    dictionaryEntries.Add(dictionaryEntry);
                }
            }

            // Threshold > 0. For example, firstWeekOfYear 2 writes "2", while 0 or -1 writes
            // nothing, and a later Load then leaves the field at 0.
            if (firstWeekOfYear > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "FirstWeekOfYear");
                // ToString() uses the current culture. For the positive values allowed through
                // here it produces a plain digit string that int.Parse in Load reads back.
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, firstWeekOfYear.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Written in both states, like every flag in this method.
            if (enableReminders == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "EnableReminders");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "EnableReminders");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Written regardless of enableReminders, so both flags appear in every result.
            if (enableReminderSound == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "EnableReminderSound");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "EnableReminderSound");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Null or empty dateFormat produces no entry.
            if (dateFormat != null)
            {
                if (dateFormat.Length > 0)
                {
                    UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "DateFormat");
                    UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.String, dateFormat);
                    UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                    dictionaryEntries.Add(dictionaryEntry);
                }
            }

            // For example, hourIncrement 30 writes "30", while 0 is skipped.
            if (hourIncrement > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "HourIncrement");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, hourIncrement.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Both branches emit the key; only the value text differs.
            if (isOptimizedForAccessibility == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "IsOptimizedForAccessibility");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "IsOptimizedForAccessibility");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // For example, weekStartDay 1 writes "1", while 0 produces no entry.
            if (weekStartDay > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "WeekStartDay");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, weekStartDay.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Threshold > 0, the same as weekStartDay.
            if (formatBarState > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "FormatBarState");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, formatBarState.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Emitted in both states. A default instance yields "false".
            if (showTreeInListView == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ShowTreeInListView");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ShowTreeInListView");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Threshold >= 0. For example, markAsReadDelayTime 0 is written as "0", and only
            // negatives such as -1 are left out.
            if (markAsReadDelayTime >= 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "MarkAsReadDelayTime");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, markAsReadDelayTime.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Threshold > 0, so a zero value is not saved.
            if (nextSelection > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "NextSelection");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, nextSelection.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Threshold > 0. The code is written unchecked, exactly as held.
            if (spellingDictionaryLanguage > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "SpellingDictionaryLanguage");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, spellingDictionaryLanguage.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Threshold > 0, unlike ConversationSortOrderReact further down, which uses >= 0.
            if (conversationSortOrder > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ConversationSortOrder");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, conversationSortOrder.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Written in both states, with the same value texts as every flag here.
            if (checkNameInContactsFirst == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "CheckNameInContactsFirst");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "CheckNameInContactsFirst");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Emitted regardless of the other spelling flags.
            if (spellingCheckBeforeSend == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "SpellingCheckBeforeSend");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "SpellingCheckBeforeSend");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Threshold > 0. For example, readReceipt 0 writes nothing.
            if (readReceipt > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ReadReceipt");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, readReceipt.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Null or empty identifier text produces no entry.
            if (themeStorageId != null)
            {
                if (themeStorageId.Length > 0)
                {
                    UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ThemeStorageId");
                    UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.String, themeStorageId);
                    UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                    dictionaryEntries.Add(dictionaryEntry);
                }
            }

            // Written in both states.
            if (spellingIgnoreUpperCase == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "SpellingIgnoreUpperCase");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "SpellingIgnoreUpperCase");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Written in both states. A default instance emits "false".
            if (emptyDeletedItemsOnLogoff == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "EmptyDeletedItemsOnLogoff");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "EmptyDeletedItemsOnLogoff");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Threshold >= 0, so the default 0 is emitted.
            if (previewMarkAsRead >= 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "PreviewMarkAsRead");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, previewMarkAsRead.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Emitted even when both signature strings are absent; no check links them.
            if (autoAddSignature == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "AutoAddSignature");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "AutoAddSignature");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Written in both states, independently of autoAddSignature.
            if (autoAddSignatureOnReply == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "AutoAddSignatureOnReply");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "AutoAddSignatureOnReply");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Written in both states.
            if (alwaysShowFrom == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "AlwaysShowFrom");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "AlwaysShowFrom");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Written in both states.
            if (hideDeletedItems == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "HideDeletedItems");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "HideDeletedItems");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Threshold > 0. For example, 0 writes nothing, and 2 writes "2".
            if (sendAsItemsCopiedTo > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "SendAsItemsCopiedTo");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, sendAsItemsCopiedTo.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Written in both states.
            if (spellingIgnoreMixedDigits == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "SpellingIgnoreMixedDigits");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "SpellingIgnoreMixedDigits");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Written in both states.
            if (alwaysShowBcc == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "AlwaysShowBcc");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "AlwaysShowBcc");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Threshold > 0, the same as sendAsItemsCopiedTo.
            if (sendOnBehalfOfCopiedTo > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "SendOnBehalfOfCopiedTo");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, sendOnBehalfOfCopiedTo.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Written in both states.
            if (isQuicklinksBarVisible == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "IsQuicklinksBarVisible");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "IsQuicklinksBarVisible");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Threshold > 0, so a zero value is dropped from the output.
            if (composeMarkup > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ComposeMarkup");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, composeMarkup.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Threshold >= 0, so the default 0 is written.
            if (newItemNotify >= 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "NewItemNotify");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, newItemNotify.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Null or empty fontName produces no entry.
            if (fontName != null)
            {
                if (fontName.Length > 0)
                {
                    UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "FontName");
                    UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.String, fontName);
                    UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                    dictionaryEntries.Add(dictionaryEntry);
                }
            }

            // Colour text is written only when non-empty.
            if (fontColor != null)
            {
                if (fontColor.Length > 0)
                {
                    UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "FontColor");
                    UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.String, fontColor);
                    UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                    dictionaryEntries.Add(dictionaryEntry);
                }
            }

            // Threshold > 0. For example, fontSize 12 writes "12", and 0 writes nothing.
            if (fontSize > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "FontSize");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, fontSize.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Threshold > 0. Zero is dropped even though it is a valid integer.
            if (fontFlags > 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "FontFlags");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, fontFlags.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Threshold >= 0, so 0 is written and -1 is not.
            if (globalReadingPanePosition >= 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "GlobalReadingPanePosition");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, globalReadingPanePosition.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Written in both states.
            if (showPreviewTextInListView == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ShowPreviewTextInListView");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ShowPreviewTextInListView");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Written in both states.
            if (showSenderOnTopInListView == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ShowSenderOnTopInListView");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ShowSenderOnTopInListView");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Written in both states.
            if (isFocusedInboxEnabled == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "IsFocusedInboxEnabled");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "IsFocusedInboxEnabled");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Threshold >= 0, checked independently of globalReadingPanePosition.
            if (globalReadingPanePositionReact >= 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "GlobalReadingPanePositionReact");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, globalReadingPanePositionReact.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Threshold >= 0. A default instance writes "0".
            if (userOptionsMigrationState >= 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "UserOptionsMigrationState");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, userOptionsMigrationState.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Threshold >= 0.
            if (globalListViewTypeReact >= 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "GlobalListViewTypeReact");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, globalListViewTypeReact.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Threshold >= 0. Only a negative value keeps it out of the output.
            if (displayDensityMode >= 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "DisplayDensityMode");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, displayDensityMode.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Written in both states.
            if (showInlinePreviews == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ShowInlinePreviews");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ShowInlinePreviews");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Written in both states, regardless of themeStorageId.
            if (isDarkModeTheme == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "IsDarkModeTheme");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "IsDarkModeTheme");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Null or empty text produces no entry.
            if (firstOWAReactMailLogon != null)
            {
                if (firstOWAReactMailLogon.Length > 0)
                {
                    UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "FirstOWAReactMailLogon");
                    UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.String, firstOWAReactMailLogon);
                    UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                    dictionaryEntries.Add(dictionaryEntry);
                }
            }

            // Threshold >= 0. For example, 0 writes "0", and -1 writes nothing.
            if (favoritesBitFlags >= 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "FavoritesBitFlags");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, favoritesBitFlags.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // Threshold >= 0, unlike conversationSortOrder, which needs a positive value.
            if (conversationSortOrderReact >= 0)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "ConversationSortOrderReact");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Integer32, conversationSortOrderReact.ToString());
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // The last flag written. It is emitted in both states.
            if (isReplyAllTheDefaultResponse == true)
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "IsReplyAllTheDefaultResponse");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "true");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }
            else
            {
                UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "IsReplyAllTheDefaultResponse");
                UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.Boolean, "false");
                UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                dictionaryEntries.Add(dictionaryEntry);
            }

            // The address list is written only when it holds at least one string. An empty list
            // produces no entry, and a later Load then leaves the list empty.
            if (sendAsMruAddresses != null)
            {
                if (sendAsMruAddresses.Count > 0)
                {
                    UserConfigurationDictionaryKey key = new UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType.String, "SendAsMruAddresses");
                    // Passes the whole list as one StringArray value, so every address goes into a
                    // single entry rather than one entry per address.
                    UserConfigurationDictionaryValue value = new UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType.StringArray, sendAsMruAddresses);
                    UserConfigurationDictionaryEntry dictionaryEntry = new UserConfigurationDictionaryEntry(key, value);
                    dictionaryEntries.Add(dictionaryEntry);
                }
            }

            // The entries come back in the order of the checks above, not in the order Load saw
            // them.
            return dictionaryEntries;
        }
    }
}
