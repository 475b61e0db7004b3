/*
 * Converts Word option enums to and from their exact text spellings, with one static reader and
 * one static writer for each enum. A reader compares the input against fixed strings with the
 * string == operator, so matching is ordinal and case-sensitive. Null, empty or unknown text falls
 * through to the enum's None member instead of throwing. A writer returns null for None and for
 * any value it does not list, so a caller can treat null as "nothing to write". The methods keep
 * no state and do not depend on each other, so they can be called in any order.
 */
namespace Independentsoft.Office.Word
{
    internal partial class Utils
	{
        /// <summary>
        /// Reads a restart spelling into RestartNumber. The section value is spelled "eachSect",
        /// not "eachSection", so "eachSection" returns None, and so does "EachPage" because the
        /// case differs. It is the inverse of GetRestartTypeString for the three named values.
        /// </summary>
        internal static Independentsoft.Office.Word.FootnoteEndnote.RestartNumber GetRestartType(string source)
        {
            // A null source simply fails every equality test, like any other unmatched string, and
            // reaches the None fallback without an exception.
            if (source == "continuous")
            {
                return Independentsoft.Office.Word.FootnoteEndnote.RestartNumber.Continuous;
            }
            else if (source == "eachSect")
            {
                return Independentsoft.Office.Word.FootnoteEndnote.RestartNumber.EachSection;
            }
            else if (source == "eachPage")
            {
                return Independentsoft.Office.Word.FootnoteEndnote.RestartNumber.EachPage;
            }

            // None is the result for everything unmatched, so a caller cannot tell an absent value
            // from a misspelled one by this result alone.
            return Independentsoft.Office.Word.FootnoteEndnote.RestartNumber.None;
        }

        /// <summary>
        /// Writes the three named restart values. None gives null, and passing that null back to
        /// GetRestartType gives None again, so the reader and writer round-trip for all four
        /// results.
        /// </summary>
        internal static string GetRestartTypeString(Independentsoft.Office.Word.FootnoteEndnote.RestartNumber type)
        {
            switch (type)
            {
                case Independentsoft.Office.Word.FootnoteEndnote.RestartNumber.Continuous:
                    return "continuous";
                case Independentsoft.Office.Word.FootnoteEndnote.RestartNumber.EachPage:
                    return "eachPage";
                // The cases are in a different order than the reader's branches. Order inside a
                // switch has no effect, but "eachSect" here must stay spelled exactly as in
                // GetRestartType.
                case Independentsoft.Office.Word.FootnoteEndnote.RestartNumber.EachSection:
                    return "eachSect";
                // Default covers None and also any integer cast to RestartNumber that is not a
                // named member; both give null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// This overload and the next share a name and differ only by parameter type. Passing a
        /// TextCombinationType calls this one and returns text; passing a string calls the other
        /// and returns the enum. Only Lines has a spelling, and that spelling is "brackets", not
        /// "lines".
        /// </summary>
        internal static string GetTextCombinationType(Independentsoft.Office.Word.TextCombinationType type)
        {
            switch (type)
            {
                case Independentsoft.Office.Word.TextCombinationType.Lines:
                    return "brackets";
                default:
                    // None and every other value give null, so only Lines is ever written out.
                    return null;
            }
        }

        /// <summary>
        /// Maps "brackets" to Lines. Any other text gives None, for example "Brackets" with a
        /// capital letter, "lines", or null.
        /// </summary>
        internal static Independentsoft.Office.Word.TextCombinationType GetTextCombinationType(string source)
        {
            if (source == "brackets")
            {
                return Independentsoft.Office.Word.TextCombinationType.Lines;
            }

            return Independentsoft.Office.Word.TextCombinationType.None;
        }

        /// <summary>
        /// Reads one of three zoom spellings. For example, "fullPage" gives FullPage, while
        /// "fullpage" or "FullPage" gives None because the match is case-sensitive.
        /// </summary>
        internal static Independentsoft.Office.Word.ZoomType GetZoomType(string source)
        {
            if (source == "bestFit")
            {
                return Independentsoft.Office.Word.ZoomType.BestFit;
            }
            else if (source == "fullPage")
            {
                return Independentsoft.Office.Word.ZoomType.FullPage;
            }
            else if (source == "textFit")
            {
                return Independentsoft.Office.Word.ZoomType.TextFit;
            }

            // The None fallback also covers a null source, so callers do not need to check for
            // null before calling.
            return Independentsoft.Office.Word.ZoomType.None;
        }

        /// <summary>
        /// Mirror of GetZoomType: each of the three named values gives the same string the reader
        /// accepts, and None gives null.
        /// </summary>
        internal static string GetZoomTypeString(Independentsoft.Office.Word.ZoomType type)
        {
            switch (type)
            {
                case Independentsoft.Office.Word.ZoomType.BestFit:
                    return "bestFit";
                case Independentsoft.Office.Word.ZoomType.FullPage:
                    return "fullPage";
                case Independentsoft.Office.Word.ZoomType.TextFit:
                    return "textFit";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads one of four protection spellings. The read-only value needs the exact camel case
        /// "readOnly"; "readonly" or "ReadOnly" gives None. The same applies to "trackedChanges".
        /// </summary>
        internal static Independentsoft.Office.Word.DocumentProtectionType GetDocumentProtectionType(string source)
        {
            if (source == "comments")
            {
                return Independentsoft.Office.Word.DocumentProtectionType.Comments;
            }
            else if (source == "forms")
            {
                return Independentsoft.Office.Word.DocumentProtectionType.Forms;
            }
            else if (source == "readOnly")
            {
                return Independentsoft.Office.Word.DocumentProtectionType.ReadOnly;
            }
            else if (source == "trackedChanges")
            {
                return Independentsoft.Office.Word.DocumentProtectionType.TrackedChanges;
            }

            // Unrecognised protection text becomes None, the same value the writer turns into
            // null.
            return Independentsoft.Office.Word.DocumentProtectionType.None;
        }

        /// <summary>
        /// Writes the four protection kinds with the exact strings GetDocumentProtectionType
        /// accepts, so each named value survives a write followed by a read.
        /// </summary>
        internal static string GetDocumentProtectionTypeString(Independentsoft.Office.Word.DocumentProtectionType type)
        {
            switch (type)
            {
                case Independentsoft.Office.Word.DocumentProtectionType.Comments:
                    return "comments";
                case Independentsoft.Office.Word.DocumentProtectionType.Forms:
                    return "forms";
                case Independentsoft.Office.Word.DocumentProtectionType.ReadOnly:
                    return "readOnly";
                case Independentsoft.Office.Word.DocumentProtectionType.TrackedChanges:
                    return "trackedChanges";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads the provider spelling. The enum names do not follow the text: "rsaAES" gives Aes
        /// and "rsaFull" gives Any. Any here stands only for "rsaFull" and does not mean "accept
        /// anything"; any other text gives None.
        /// </summary>
        internal static Independentsoft.Office.Word.CryptographicProviderType GetCryptographicProviderType(string source)
        {
            if (source == "rsaAES")
            {
                return Independentsoft.Office.Word.CryptographicProviderType.Aes;
            }
            else if (source == "rsaFull")
            {
                return Independentsoft.Office.Word.CryptographicProviderType.Any;
            }

            // Every other text, including an empty string, gives None.
            return Independentsoft.Office.Word.CryptographicProviderType.None;
        }

        /// <summary>
        /// Inverse of GetCryptographicProviderType: Aes is written as "rsaAES" and Any as
        /// "rsaFull". Renaming either string breaks the round trip unless the reader is changed to
        /// match.
        /// </summary>
        internal static string GetCryptographicProviderTypeString(Independentsoft.Office.Word.CryptographicProviderType type)
        {
            switch (type)
            {
                case Independentsoft.Office.Word.CryptographicProviderType.Aes:
                    return "rsaAES";
                case Independentsoft.Office.Word.CryptographicProviderType.Any:
                    return "rsaFull";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only "typeAny" is recognised, and it gives CryptographicAlgorithmType.Any. That member
        /// belongs to a different enum from CryptographicProviderType.Any, and each maps to its own
        /// string.
        /// </summary>
        internal static Independentsoft.Office.Word.CryptographicAlgorithmType GetCryptographicAlgorithmType(string source)
        {
            if (source == "typeAny")
            {
                return Independentsoft.Office.Word.CryptographicAlgorithmType.Any;
            }

            // Every other text gives None.
            return Independentsoft.Office.Word.CryptographicAlgorithmType.None;
        }

        /// <summary>
        /// The only value written is Any, as "typeAny"; None and any other value give null.
        /// </summary>
        internal static string GetCryptographicAlgorithmTypeString(Independentsoft.Office.Word.CryptographicAlgorithmType type)
        {
            switch (type)
            {
                case Independentsoft.Office.Word.CryptographicAlgorithmType.Any:
                    return "typeAny";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only "hash" is recognised, and it gives Hashing. Text such as "hashing" or "Hash" gives
        /// None.
        /// </summary>
        internal static Independentsoft.Office.Word.CryptographicAlgorithmClass GetCryptographicAlgorithmClass(string source)
        {
            if (source == "hash")
            {
                return Independentsoft.Office.Word.CryptographicAlgorithmClass.Hashing;
            }

            return Independentsoft.Office.Word.CryptographicAlgorithmClass.None;
        }

        /// <summary>
        /// Hashing is written as "hash"; every other value gives null.
        /// </summary>
        internal static string GetCryptographicAlgorithmClassString(Independentsoft.Office.Word.CryptographicAlgorithmClass type)
        {
            switch (type)
            {
                case Independentsoft.Office.Word.CryptographicAlgorithmClass.Hashing:
                    return "hash";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads one of twelve theme color spellings: accent1 to accent6, dark1, dark2,
        /// followedHyperlink, hyperlink, light1 and light2. The background and text spellings are
        /// not in this list, so "background1" gives None here but Background1 in GetThemeColor.
        /// Choose the reader that matches the target enum.
        /// </summary>
        internal static Independentsoft.Office.Word.ThemeColorReference GetThemeColorReference(string source)
        {
            // The branches are tested from top to bottom with one comparison each, so an unmatched
            // string is compared against all twelve before it falls through.
            if (source == "accent1")
            {
                return Independentsoft.Office.Word.ThemeColorReference.Accent1;
            }
            else if (source == "accent2")
            {
                return Independentsoft.Office.Word.ThemeColorReference.Accent2;
            }
            else if (source == "accent3")
            {
                return Independentsoft.Office.Word.ThemeColorReference.Accent3;
            }
            else if (source == "accent4")
            {
                return Independentsoft.Office.Word.ThemeColorReference.Accent4;
            }
            else if (source == "accent5")
            {
                return Independentsoft.Office.Word.ThemeColorReference.Accent5;
            }
            else if (source == "accent6")
            {
                return Independentsoft.Office.Word.ThemeColorReference.Accent6;
            }
            else if (source == "dark1")
            {
                return Independentsoft.Office.Word.ThemeColorReference.Dark1;
            }
            else if (source == "dark2")
            {
                return Independentsoft.Office.Word.ThemeColorReference.Dark2;
            }
            else if (source == "followedHyperlink")
            {
                return Independentsoft.Office.Word.ThemeColorReference.FollowedHyperlink;
            }
            else if (source == "hyperlink")
            {
                return Independentsoft.Office.Word.ThemeColorReference.Hyperlink;
            }
            else if (source == "light1")
            {
                return Independentsoft.Office.Word.ThemeColorReference.Light1;
            }
            else if (source == "light2")
            {
                return Independentsoft.Office.Word.ThemeColorReference.Light2;
            }

            // Fallback for any text outside the twelve spellings, including null and a different
            // case such as "Accent1".
            return Independentsoft.Office.Word.ThemeColorReference.None;
        }

        /// <summary>
        /// Writes each of the twelve ThemeColorReference members with the same spelling
        /// GetThemeColorReference reads, so every named member round-trips. None gives null.
        /// </summary>
        internal static string GetThemeColorReferenceString(Independentsoft.Office.Word.ThemeColorReference type)
        {
            switch (type)
            {
                case Independentsoft.Office.Word.ThemeColorReference.Accent1:
                    return "accent1";
                case Independentsoft.Office.Word.ThemeColorReference.Accent2:
                    return "accent2";
                case Independentsoft.Office.Word.ThemeColorReference.Accent3:
                    return "accent3";
                case Independentsoft.Office.Word.ThemeColorReference.Accent4:
                    return "accent4";
                case Independentsoft.Office.Word.ThemeColorReference.Accent5:
                    return "accent5";
                case Independentsoft.Office.Word.ThemeColorReference.Accent6:
                    return "accent6";
                case Independentsoft.Office.Word.ThemeColorReference.Dark1:
                    return "dark1";
                case Independentsoft.Office.Word.ThemeColorReference.Dark2:
                    return "dark2";
                case Independentsoft.Office.Word.ThemeColorReference.FollowedHyperlink:
                    return "followedHyperlink";
                case Independentsoft.Office.Word.ThemeColorReference.Hyperlink:
                    return "hyperlink";
                case Independentsoft.Office.Word.ThemeColorReference.Light1:
                    return "light1";
                case Independentsoft.Office.Word.ThemeColorReference.Light2:
                    return "light2";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads one of sixteen theme color spellings: the twelve accepted by
        /// GetThemeColorReference plus background1, background2, text1 and text2. For example,
        /// "text2" is found only after fifteen failed comparisons, and any unmatched string is
        /// compared against all sixteen.
        /// </summary>
        internal static Independentsoft.Office.Word.ThemeColor GetThemeColor(string source)
        {
            if (source == "accent1")
            {
                return Independentsoft.Office.Word.ThemeColor.Accent1;
            }
            else if (source == "accent2")
            {
                return Independentsoft.Office.Word.ThemeColor.Accent2;
            }
            else if (source == "accent3")
            {
                return Independentsoft.Office.Word.ThemeColor.Accent3;
            }
            else if (source == "accent4")
            {
                return Independentsoft.Office.Word.ThemeColor.Accent4;
            }
            else if (source == "accent5")
            {
                return Independentsoft.Office.Word.ThemeColor.Accent5;
            }
            else if (source == "accent6")
            {
                return Independentsoft.Office.Word.ThemeColor.Accent6;
            }
            else if (source == "background1")
            {
                return Independentsoft.Office.Word.ThemeColor.Background1;
            }
            else if (source == "background2")
            {
                return Independentsoft.Office.Word.ThemeColor.Background2;
            }
            else if (source == "dark1")
            {
                return Independentsoft.Office.Word.ThemeColor.Dark1;
            }
            else if (source == "dark2")
            {
                return Independentsoft.Office.Word.ThemeColor.Dark2;
            }
            else if (source == "followedHyperlink")
            {
                return Independentsoft.Office.Word.ThemeColor.FollowedHyperlink;
            }
            else if (source == "hyperlink")
            {
                return Independentsoft.Office.Word.ThemeColor.Hyperlink;
            }
            else if (source == "light1")
            {
                return Independentsoft.Office.Word.ThemeColor.Light1;
            }
            else if (source == "light2")
            {
                return Independentsoft.Office.Word.ThemeColor.Light2;
            }
            else if (source == "text1")
            {
                return Independentsoft.Office.Word.ThemeColor.Text1;
            }
            else if (source == "text2")
            {
                return Independentsoft.Office.Word.ThemeColor.Text2;
            }

            // Unmatched text, null, or a different case such as "Text1" gives None.
            return Independentsoft.Office.Word.ThemeColor.None;
        }

        /// <summary>
        /// Writes all sixteen ThemeColor members with the spellings GetThemeColor accepts. The
        /// shared spellings, such as "accent1", match those used for ThemeColorReference. None
        /// gives null.
        /// </summary>
        internal static string GetThemeColorString(Independentsoft.Office.Word.ThemeColor type)
        {
            switch (type)
            {
                case Independentsoft.Office.Word.ThemeColor.Accent1:
                    return "accent1";
                case Independentsoft.Office.Word.ThemeColor.Accent2:
                    return "accent2";
                case Independentsoft.Office.Word.ThemeColor.Accent3:
                    return "accent3";
                case Independentsoft.Office.Word.ThemeColor.Accent4:
                    return "accent4";
                case Independentsoft.Office.Word.ThemeColor.Accent5:
                    return "accent5";
                case Independentsoft.Office.Word.ThemeColor.Accent6:
                    return "accent6";
                case Independentsoft.Office.Word.ThemeColor.Background1:
                    return "background1";
                case Independentsoft.Office.Word.ThemeColor.Background2:
                    return "background2";
                case Independentsoft.Office.Word.ThemeColor.Dark1:
                    return "dark1";
                case Independentsoft.Office.Word.ThemeColor.Dark2:
                    return "dark2";
                case Independentsoft.Office.Word.ThemeColor.FollowedHyperlink:
                    return "followedHyperlink";
                case Independentsoft.Office.Word.ThemeColor.Hyperlink:
                    return "hyperlink";
                case Independentsoft.Office.Word.ThemeColor.Light1:
                    return "light1";
                case Independentsoft.Office.Word.ThemeColor.Light2:
                    return "light2";
                case Independentsoft.Office.Word.ThemeColor.Text1:
                    return "text1";
                case Independentsoft.Office.Word.ThemeColor.Text2:
                    return "text2";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Here the writer comes before its reader, which has no effect on behaviour. The three
        /// named BreakClear values are written as "all", "left" and "right"; None gives null.
        /// </summary>
        internal static string GetBreakClearString(Independentsoft.Office.Word.BreakClear type)
        {
            switch (type)
            {
                case Independentsoft.Office.Word.BreakClear.All:
                    return "all";
                case Independentsoft.Office.Word.BreakClear.Left:
                    return "left";
                case Independentsoft.Office.Word.BreakClear.Right:
                    return "right";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Inverse of GetBreakClearString. Only the exact lowercase spellings match, so "Left"
        /// gives None.
        /// </summary>
        internal static Independentsoft.Office.Word.BreakClear GetBreakClear(string source)
        {
            if (source == "all")
            {
                return Independentsoft.Office.Word.BreakClear.All;
            }
            else if (source == "left")
            {
                return Independentsoft.Office.Word.BreakClear.Left;
            }
            else if (source == "right")
            {
                return Independentsoft.Office.Word.BreakClear.Right;
            }

            return Independentsoft.Office.Word.BreakClear.None;
        }

        /// <summary>
        /// Writes the break kind. Line is written as "textWrapping", not "line", while Column and
        /// Page keep their own names. None gives null.
        /// </summary>
        internal static string GetBreakTypeString(Independentsoft.Office.Word.BreakType type)
        {
            switch (type)
            {
                case Independentsoft.Office.Word.BreakType.Column:
                    return "column";
                case Independentsoft.Office.Word.BreakType.Page:
                    return "page";
                case Independentsoft.Office.Word.BreakType.Line:
                    // This string must stay identical to the one GetBreakType tests for Line, or a
                    // Line break written out would read back as None.
                    return "textWrapping";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads a break spelling: "textWrapping" gives Line. For example, "line" or "Line" gives
        /// None, and "page" gives Page.
        /// </summary>
        internal static Independentsoft.Office.Word.BreakType GetBreakType(string source)
        {
            if (source == "column")
            {
                return Independentsoft.Office.Word.BreakType.Column;
            }
            else if (source == "page")
            {
                return Independentsoft.Office.Word.BreakType.Page;
            }
            else if (source == "textWrapping")
            {
                return Independentsoft.Office.Word.BreakType.Line;
            }

            return Independentsoft.Office.Word.BreakType.None;
        }

        /// <summary>
        /// The method name says Position while the enum says Positioning; the names differ, but the
        /// method is simply a converter. "pageDoc" gives EndOfDocument and "sectEnd" gives
        /// EndOfSection. Spelled-out forms such as "sectionEnd" give None.
        /// </summary>
        internal static Independentsoft.Office.Word.FootnoteEndnote.EndnotePositioningLocation GetEndnotePositionLocation(string source)
        {
            if (source == "pageDoc")
            {
                return Independentsoft.Office.Word.FootnoteEndnote.EndnotePositioningLocation.EndOfDocument;
            }
            else if (source == "sectEnd")
            {
                return Independentsoft.Office.Word.FootnoteEndnote.EndnotePositioningLocation.EndOfSection;
            }

            // Any other spelling, or null, gives None.
            return Independentsoft.Office.Word.FootnoteEndnote.EndnotePositioningLocation.None;
        }

        /// <summary>
        /// Inverse of GetEndnotePositionLocation: EndOfDocument is written as "pageDoc" and
        /// EndOfSection as "sectEnd". None gives null.
        /// </summary>
        internal static string GetEndnotePositionLocationString(Independentsoft.Office.Word.FootnoteEndnote.EndnotePositioningLocation type)
        {
            switch (type)
            {
                case Independentsoft.Office.Word.FootnoteEndnote.EndnotePositioningLocation.EndOfDocument:
                    return "pageDoc";
                case Independentsoft.Office.Word.FootnoteEndnote.EndnotePositioningLocation.EndOfSection:
                    return "sectEnd";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads the mapping kind. "dbColumn" gives DBColumn; because the case is compared exactly,
        /// the text "DBColumn" gives None. "notMapped" gives NotMapped.
        /// </summary>
        internal static Independentsoft.Office.Word.MailMerge.MergeFieldMappingType GetMergeFieldMappingType(string source)
        {
            if (source == "dbColumn")
            {
                return Independentsoft.Office.Word.MailMerge.MergeFieldMappingType.DBColumn;
            }
            else if (source == "notMapped")
            {
                return Independentsoft.Office.Word.MailMerge.MergeFieldMappingType.NotMapped;
            }

            // Unmatched input gives None, the value the writer turns into null.
            return Independentsoft.Office.Word.MailMerge.MergeFieldMappingType.None;
        }

        /// <summary>
        /// Writes DBColumn as "dbColumn" and NotMapped as "notMapped", the same strings
        /// GetMergeFieldMappingType accepts.
        /// </summary>
        internal static string GetMergeFieldMappingTypeString(Independentsoft.Office.Word.MailMerge.MergeFieldMappingType type)
        {
            switch (type)
            {
                case Independentsoft.Office.Word.MailMerge.MergeFieldMappingType.DBColumn:
                    return "dbColumn";
                case Independentsoft.Office.Word.MailMerge.MergeFieldMappingType.NotMapped:
                    return "notMapped";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads one of six document kinds. Two spellings are plural while their members are
        /// singular: "formLetters" gives FormLetter and "mailingLabels" gives MailingLabel. The
        /// singular text "formLetter" therefore gives None.
        /// </summary>
        internal static Independentsoft.Office.Word.MailMerge.MailMergeDocumentType GetMailMergeDocumentType(string source)
        {
            if (source == "catalog")
            {
                return Independentsoft.Office.Word.MailMerge.MailMergeDocumentType.Catalog;
            }
            else if (source == "email")
            {
                return Independentsoft.Office.Word.MailMerge.MailMergeDocumentType.Email;
            }
            else if (source == "envelope")
            {
                return Independentsoft.Office.Word.MailMerge.MailMergeDocumentType.Envelope;
            }
            else if (source == "fax")
            {
                return Independentsoft.Office.Word.MailMerge.MailMergeDocumentType.Fax;
            }
            else if (source == "formLetters")
            {
                return Independentsoft.Office.Word.MailMerge.MailMergeDocumentType.FormLetter;
            }
            else if (source == "mailingLabels")
            {
                return Independentsoft.Office.Word.MailMerge.MailMergeDocumentType.MailingLabel;
            }

            // Any other text gives None, including a null source and a different case such as
            // "Email".
            return Independentsoft.Office.Word.MailMerge.MailMergeDocumentType.None;
        }
	}
}
