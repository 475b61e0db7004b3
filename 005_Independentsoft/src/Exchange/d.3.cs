/*
 * Converts text values to and from several enumerations: containment comparison, containment mode,
 * search item kind, priority, keyboard shortcut, delete type and retention action, plus
 * ElcFolderType in the formatting direction. Each Parse method compares its input against strings
 * fetched from aa.ecv by integer index and returns the enum member of the first match, or a fixed
 * default when nothing matches. Each Format method walks the same members and returns aa.ecv at
 * the same index that the matching Parse branch tests, so every listed member round-trips. The
 * methods are static, use no fields and can be called in any order. Their one shared dependency is
 * the aa.ecv lookup, and several methods reuse the same indices.
 */
namespace Independentsoft.Exchange
{    
    internal partial class d
    {
        #region Methods
      
        /// <summary>
        /// Tests the input against eight strings in order, using ordinal, case-sensitive string
        /// equality, and the first equal one decides the result, so if two indices ever produced
        /// the same text the earlier branch would win. Any other input, including text that differs
        /// only in letter case, returns ContainmentComparison.None rather than throwing.
        /// </summary>
        internal static ContainmentComparison ParseContainmentComparison(string value)
        {
            if (value == aa.ecv(9829))
            {
                return ContainmentComparison.Exact;
            }
            else if (value == aa.ecv(9851))       
            {
                return ContainmentComparison.IgnoreCase;
            }
            else if (value == aa.ecv(9846))       
            {
                return ContainmentComparison.IgnoreCaseAndNonSpacingCharacters;
            }
            else if (value == aa.ecv(9896))       
            {
                return ContainmentComparison.IgnoreNonSpacingCharacters;
            }
            else if (value == aa.ecv(9907))       
            {
                return ContainmentComparison.Loose;
            }
            else if (value == aa.ecv(9865))       
            {
                return ContainmentComparison.LooseAndIgnoreCase;
            }
            else if (value == aa.ecv(9884))       
            {
                return ContainmentComparison.LooseAndIgnoreCaseAndIgnoreNonSpace;
            }
            else if (value == aa.ecv(9968))       
            {
                return ContainmentComparison.LooseAndIgnoreNonSpace;
            }

            // None is the result for unmatched text, and FormatContainmentComparison has no branch
            // for None, so it maps None to the shared fallback at index 1154 instead.
            return ContainmentComparison.None;
        }

        /// <summary>
        /// Inverse of ParseContainmentComparison: each branch returns the string at the aa.ecv
        /// index the parser tests for that member, e.g. Loose formats from index 9907, and that
        /// text parses back to Loose.
        /// </summary>
        internal static string FormatContainmentComparison(ContainmentComparison value)
        {
            if (value == ContainmentComparison.Exact)
            {
                return aa.ecv(9829);
            }
            else if (value == ContainmentComparison.IgnoreCase)
            {
                return aa.ecv(9851);
            }
            else if (value == ContainmentComparison.IgnoreCaseAndNonSpacingCharacters)
            {
                return aa.ecv(9846);
            }
            else if (value == ContainmentComparison.IgnoreNonSpacingCharacters)
            {
                return aa.ecv(9896);
            }
            else if (value == ContainmentComparison.Loose)
            {
                return aa.ecv(9907);
            }
            else if (value == ContainmentComparison.LooseAndIgnoreCase)
            {
                return aa.ecv(9865);
            }
            else if (value == ContainmentComparison.LooseAndIgnoreCaseAndIgnoreNonSpace)
            {
                return aa.ecv(9884);
            }
            else if (value == ContainmentComparison.LooseAndIgnoreNonSpace)
            {
                return aa.ecv(9968);
            }

            // Reached for None or any value outside the eight listed members; index 1154 is the
            // same fallback used by FormatContainmentMode, FormatDeleteType and
            // FormatRetentionAction.
            return aa.ecv(1154);
        }     
        
        /// <summary>
        /// Same first-match chain as the other parsers, but the default differs: unmatched text
        /// yields SearchItemKind.RssFeeds rather than a None member, so an empty or misspelled
        /// string gives the same result as the text FormatSearchItemKind produces for RssFeeds.
        /// </summary>
        internal static SearchItemKind ParseSearchItemKind(string value)
        {
            if (value == aa.ecv(9927))
            {
                return SearchItemKind.Email;
            }
            else if (value == aa.ecv(9949))       
            {
                return SearchItemKind.Meetings;
            }
            else if (value == aa.ecv(9942))       
            {
                // The indices for Tasks (9942), Notes (7043) and Contacts (500) are also the ones
                // FormatElcFolderType returns for its like-named folders, so changing the string
                // behind one of them affects both mappings.
                return SearchItemKind.Tasks;
            }
            else if (value == aa.ecv(7043))       
            {
                return SearchItemKind.Notes;
            }
            else if (value == aa.ecv(10028))       
            {
                return SearchItemKind.Docs;
            }
            else if (value == aa.ecv(10017))       
            {
                return SearchItemKind.Journals;
            }
            else if (value == aa.ecv(500))       
            {
                return SearchItemKind.Contacts;
            }
            else if (value == aa.ecv(10042))       
            {
                return SearchItemKind.IM;
            }
            else if (value == aa.ecv(10045))       
            {
                return SearchItemKind.VoiceMail;
            }
            else if (value == aa.ecv(10039))       
            {
                return SearchItemKind.Faxes;
            }
            else if (value == aa.ecv(9997))       
            {
                return SearchItemKind.Posts;
            }

            // Eleven strings are tested above; RssFeeds has no test of its own and is returned for
            // everything else.
            return SearchItemKind.RssFeeds;
        }

        /// <summary>
        /// Mirrors ParseSearchItemKind branch for branch with the same indices; RssFeeds has no
        /// branch and falls to the final return.
        /// </summary>
        internal static string FormatSearchItemKind(SearchItemKind value)
        {
            if (value == SearchItemKind.Email)
            {
                return aa.ecv(9927);
            }
            else if (value == SearchItemKind.Meetings)
            {
                return aa.ecv(9949);
            }
            else if (value == SearchItemKind.Tasks)
            {
                return aa.ecv(9942);
            }
            else if (value == SearchItemKind.Notes)
            {
                return aa.ecv(7043);
            }
            else if (value == SearchItemKind.Docs)
            {
                return aa.ecv(10028);
            }
            else if (value == SearchItemKind.Journals)
            {
                return aa.ecv(10017);
            }
            else if (value == SearchItemKind.Contacts)
            {
                return aa.ecv(500);
            }
            else if (value == SearchItemKind.IM)
            {
                return aa.ecv(10042);
            }
            else if (value == SearchItemKind.VoiceMail)
            {
                return aa.ecv(10045);
            }
            else if (value == SearchItemKind.Faxes)
            {
                return aa.ecv(10039);
            }
            else if (value == SearchItemKind.Posts)
            {
                return aa.ecv(9997);
            }

            // RssFeeds and any unlisted value format from index 9987, which ParseSearchItemKind
            // never tests; parsing that text still yields RssFeeds through the default, unless it
            // equals one of the eleven tested strings.
            return aa.ecv(9987);
        }

        /// <summary>
        /// Five-way first-match lookup; unmatched input, including text that differs only in case,
        /// gives ContainmentMode.None.
        /// </summary>
        internal static ContainmentMode ParseContainmentMode(string value)
        {
            if (value == aa.ecv(10012))
            {
                return ContainmentMode.ExactPhrase;
            }
            else if (value == aa.ecv(10088))
            {
                return ContainmentMode.FullString;
            }
            else if (value == aa.ecv(10083))       
            {
                return ContainmentMode.Prefixed;
            }
            else if (value == aa.ecv(10108))       
            {
                return ContainmentMode.PrefixOnWords;
            }
            else if (value == aa.ecv(10058))       
            {
                return ContainmentMode.Substring;
            }
                        
            return ContainmentMode.None;
        }

        /// <summary>
        /// Returns the string at the index the parser tests for each of the five modes, so those
        /// round-trip; None and unlisted values fall through to index 1154.
        /// </summary>
        internal static string FormatContainmentMode(ContainmentMode value)
        {
            if (value == ContainmentMode.ExactPhrase)
            {
                return aa.ecv(10012);
            }
            else if (value == ContainmentMode.FullString)
            {
                return aa.ecv(10088);
            }
            else if (value == ContainmentMode.Prefixed)
            {
                return aa.ecv(10083);
            }
            else if (value == ContainmentMode.PrefixOnWords)
            {
                return aa.ecv(10108);
            }
            else if (value == ContainmentMode.Substring)
            {
                return aa.ecv(10058);
            }

            return aa.ecv(1154);
        }

        /// <summary>
        /// Only Low, High and Normal are recognized; anything else returns Priority.None.
        /// </summary>
        internal static Priority ParsePriority(string value)
        {
            if (value == aa.ecv(13218))
            {
                return Priority.Low;
            }
            else if (value == aa.ecv(24865))       
            {
                return Priority.High;
            }
            else if (value == aa.ecv(22959))       
            {
                return Priority.Normal;
            }

            // None is returned for unmatched text, yet FormatPriority has no None branch, so None
            // does not survive a format-then-parse trip.
            return Priority.None;
        }

        /// <summary>
        /// Only Low and High get their own branch; Normal, None and any other value all reach the
        /// final return.
        /// </summary>
        internal static string FormatPriority(Priority value)
        {
            if (value == Priority.Low)
            {
                return aa.ecv(13218);
            }
            else if (value == Priority.High)
            {
                return aa.ecv(24865);
            }

            // Normal and None both format from index 22959, which ParsePriority maps to Normal.
            // For example, Priority.None formats to the text at 22959, and parsing that text gives
            // Priority.Normal.
            return aa.ecv(22959);
        }     
        
        /// <summary>
        /// Recognizes eleven shortcuts, CtrlF2 through CtrlF12, tested in order with ordinal
        /// equality; unmatched text gives KeyboardShortcut.None.
        /// </summary>
        internal static KeyboardShortcut ParseKeyboardShortcut(string value)
        {
            // Index 24865 is also the text ParsePriority maps to High, so the same input string
            // yields High there and CtrlF2 here.
            if (value == aa.ecv(24865))
            {
                return KeyboardShortcut.CtrlF2;
            }
            else if (value == aa.ecv(15627))
            {
                return KeyboardShortcut.CtrlF3;
            }
            else if (value == aa.ecv(15669))
            {
                return KeyboardShortcut.CtrlF4;
            }
            else if (value == aa.ecv(15629))
            {
                return KeyboardShortcut.CtrlF5;
            }
            else if (value == aa.ecv(15671))
            {
                return KeyboardShortcut.CtrlF6;
            }
            else if (value == aa.ecv(13183))
            {
                return KeyboardShortcut.CtrlF7;
            }
            else if (value == aa.ecv(15625))
            {
                return KeyboardShortcut.CtrlF8;
            }
            else if (value == aa.ecv(13169))
            {
                return KeyboardShortcut.CtrlF9;
            }
            else if (value == aa.ecv(13171))
            {
                return KeyboardShortcut.CtrlF10;
            }
            else if (value == aa.ecv(13173))
            {
                return KeyboardShortcut.CtrlF11;
            }
            else if (value == aa.ecv(13128))
            {
                return KeyboardShortcut.CtrlF12;
            }

            return KeyboardShortcut.None;
        }

        /// <summary>
        /// Each of the eleven shortcuts formats from the index its parse branch tests, so they
        /// round-trip.
        /// </summary>
        internal static string FormatKeyboardShortcut(KeyboardShortcut value)
        {
            if (value == KeyboardShortcut.CtrlF2)
            {
                return aa.ecv(24865);
            }
            else if (value == KeyboardShortcut.CtrlF3)
            {
                return aa.ecv(15627);
            }
            else if (value == KeyboardShortcut.CtrlF4)
            {
                return aa.ecv(15669);
            }
            else if (value == KeyboardShortcut.CtrlF5)
            {
                return aa.ecv(15629);
            }
            else if (value == KeyboardShortcut.CtrlF6)
            {
                return aa.ecv(15671);
            }
            else if (value == KeyboardShortcut.CtrlF7)
            {
                return aa.ecv(13183);
            }
            else if (value == KeyboardShortcut.CtrlF8)
            {
                return aa.ecv(15625);
            }
            else if (value == KeyboardShortcut.CtrlF9)
            {
                return aa.ecv(13169);
            }
            else if (value == KeyboardShortcut.CtrlF10)
            {
                return aa.ecv(13171);
            }
            else if (value == KeyboardShortcut.CtrlF11)
            {
                return aa.ecv(13173);
            }
            else if (value == KeyboardShortcut.CtrlF12)
            {
                return aa.ecv(13128);
            }

            // None and unlisted values reuse index 22959, the same string FormatPriority emits for
            // Normal; ParseKeyboardShortcut has no branch for that index, so the text parses back
            // to None unless it equals one of the eleven tested strings.
            return aa.ecv(22959);
        }

        /// <summary>
        /// Three delete modes are recognized in first-match order; unmatched input returns
        /// DeleteType.None.
        /// </summary>
        internal static DeleteType ParseDeleteType(string value)
        {
            if (value == aa.ecv(10052))
            {
                return DeleteType.SoftDelete;
            }
            else if (value == aa.ecv(10079))
            {
                // Index 10079 is also the text ParseRetentionAction maps to MoveToDeletedItems, so
                // the two enums share that string.
                return DeleteType.MoveToDeletedItems;
            }
            else if (value == aa.ecv(10146))
            {
                return DeleteType.HardDelete;
            }

            return DeleteType.None;
        }

        /// <summary>
        /// Mirror of ParseDeleteType with the same three indices; None and unlisted values fall
        /// back to index 1154.
        /// </summary>
        internal static string FormatDeleteType(DeleteType value)
        {
            if (value == DeleteType.SoftDelete)
            {
                return aa.ecv(10052);
            }
            else if (value == DeleteType.MoveToDeletedItems)
            {
                return aa.ecv(10079);
            }
            else if (value == DeleteType.HardDelete)
            {
                return aa.ecv(10146);
            }

            return aa.ecv(1154);
        }     
        
        /// <summary>
        /// Six actions are recognized in first-match order; anything else yields
        /// RetentionAction.None.
        /// </summary>
        internal static RetentionAction ParseRetentionAction(string value)
        {
            if (value == aa.ecv(10079))
            {
                return RetentionAction.MoveToDeletedItems;
            }
            else if (value == aa.ecv(1269))
            {
                return RetentionAction.MoveToFolder;
            }
            else if (value == aa.ecv(10173))
            {
                return RetentionAction.DeleteAndAllowRecovery;
            }
            else if (value == aa.ecv(10116))
            {
                return RetentionAction.PermanentlyDelete;
            }
            else if (value == aa.ecv(10134))
            {
                return RetentionAction.MarkAsPastRetentionLimit;
            }
            else if (value == aa.ecv(10239))
            {
                return RetentionAction.MoveToArchive;
            }

            return RetentionAction.None;
        }

        /// <summary>
        /// Returns the index the parser tests for each of the six actions, so those round-trip;
        /// None and unlisted values reach the shared fallback at 1154.
        /// </summary>
        internal static string FormatRetentionAction(RetentionAction value)
        {
            if (value == RetentionAction.MoveToDeletedItems)
            {
                return aa.ecv(10079);
            }
            else if (value == RetentionAction.MoveToFolder)
            {
                return aa.ecv(1269);
            }
            else if (value == RetentionAction.DeleteAndAllowRecovery)
            {
                return aa.ecv(10173);
            }
            else if (value == RetentionAction.PermanentlyDelete)
            {
                return aa.ecv(10116);
            }
            else if (value == RetentionAction.MarkAsPastRetentionLimit)
            {
                return aa.ecv(10134);
            }
            else if (value == RetentionAction.MoveToArchive)
            {
                return aa.ecv(10239);
            }

            return aa.ecv(1154);
        }     
        
        /// <summary>
        /// Eighteen folder kinds are tested in order, and each returns its own aa.ecv string.
        /// Contacts (500), Notes (7043) and Tasks (9942) reuse the indices FormatSearchItemKind
        /// returns for the like-named search kinds, so those folder names and search kinds format
        /// to identical text.
        /// </summary>
        internal static string FormatElcFolderType(ElcFolderType value)
        {
            if (value == ElcFolderType.Calendar)
            {
                return aa.ecv(13237);
            }
            else if (value == ElcFolderType.Contacts)
            {
                return aa.ecv(500);
            }
            else if (value == ElcFolderType.ConversationHistory)
            {
                return aa.ecv(10189);
            }
            else if (value == ElcFolderType.DeletedItems)
            {
                return aa.ecv(10193);
            }
            else if (value == ElcFolderType.Drafts)
            {
                return aa.ecv(9262);
            }
            else if (value == ElcFolderType.Inbox)
            {
                return aa.ecv(9253);
            }
            else if (value == ElcFolderType.Journal)
            {
                return aa.ecv(9275);
            }
            else if (value == ElcFolderType.JunkEmail)
            {
                return aa.ecv(9267);
            }
            else if (value == ElcFolderType.ManagedCustomFolder)
            {
                return aa.ecv(9229);
            }
            else if (value == ElcFolderType.NonIpmRoot)
            {
                return aa.ecv(9233);
            }
            else if (value == ElcFolderType.Notes)
            {
                return aa.ecv(7043);
            }
            else if (value == ElcFolderType.Outbox)
            {
                return aa.ecv(9324);
            }
            else if (value == ElcFolderType.Personal)
            {
                return aa.ecv(13198);
            }
            else if (value == ElcFolderType.RecoverableItems)
            {
                return aa.ecv(9315);
            }
            else if (value == ElcFolderType.RssSubscriptions)
            {
                return aa.ecv(9332);
            }
            else if (value == ElcFolderType.SentItems)
            {
                return aa.ecv(9285);
            }
            else if (value == ElcFolderType.SyncIssues)
            {
                return aa.ecv(9311);
            }
            else if (value == ElcFolderType.Tasks)
            {
                return aa.ecv(9942);
            }

            // Any value not among the eighteen listed formats from index 1263, which is distinct
            // from the 1154 fallback used by the other Format methods in this class.
            return aa.ecv(1263);
        }
        #endregion
    }
}
