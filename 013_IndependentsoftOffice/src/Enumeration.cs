/*
 * Converts between members of Word object-model enumerations and the short string codes that stand
 * for them, in both directions. Each Load method compares its input against a fixed set of codes
 * using exact, case-sensitive string equality. It returns the matching member, or the type's None
 * member for anything else, including null, empty or differently cased input. Each ToString
 * overload is a switch that turns a member back into its code and returns null for None or any
 * member it does not list. The methods keep no state and can be called in any order. Where a type
 * has both methods, they share one code table, so a value written and read back yields the same
 * member.
 */
using System;
using System.IO.Compression;
using Independentsoft.Office.Word;

namespace Independentsoft.Office
{		
    internal partial class Enumeration
    {
        /// <summary>
        /// Writes a vertical-merge revision value as its code. The two codes do not spell out their
        /// members' names: VerticallyMergedCell becomes "cont" and VerticallySplitCell becomes
        /// "rest". Any other member, such as a default or unlisted one, falls through to null.
        /// </summary>
        internal static string ToString(Independentsoft.Office.Word.Tables.VerticalMergeRevisionType type)
        {
            switch (type)
            {
                case Independentsoft.Office.Word.Tables.VerticalMergeRevisionType.VerticallyMergedCell:
                    return "cont";
                case Independentsoft.Office.Word.Tables.VerticalMergeRevisionType.VerticallySplitCell:
                    return "rest";
            }

            // Null here means no code exists for the value, so callers that emit text must check
            // for it rather than write the result unconditionally.
            return null;
        }

        /// <summary>
        /// Reads an insertion-behavior code into its member. Only "content", "p" and "pg" are
        /// recognised, and anything else yields None rather than an exception. This means a
        /// misspelled or differently cased code such as "Content" is silently lost.
        /// </summary>
        internal static Independentsoft.Office.Word.InsertionBehavior LoadInsertionBehavior(string value)
        {
            // Putting the literal on the left of == gives the same ordinal comparison as the
            // reverse order. A null value simply compares unequal here and falls through to None.
            if ("content" == value)
            {
                return Independentsoft.Office.Word.InsertionBehavior.Content;
            }
            if ("p" == value)
            {
                return Independentsoft.Office.Word.InsertionBehavior.Paragraph;
            }
            if ("pg" == value)
            {
                return Independentsoft.Office.Word.InsertionBehavior.Page;
            }

            // None is the result for null, empty and unknown input alike, so callers cannot tell a
            // missing attribute from an unrecognised one by this return value.
            return Independentsoft.Office.Word.InsertionBehavior.None;
        }

        /// <summary>
        /// Inverse of LoadInsertionBehavior: Content, Paragraph and Page map back to "content", "p"
        /// and "pg". None gets null, and Load turns null back into None, so even None survives a
        /// write and read cycle.
        /// </summary>
        internal static string ToString(Independentsoft.Office.Word.InsertionBehavior type)
        {
            switch (type)
            {
                case Independentsoft.Office.Word.InsertionBehavior.Content:
                    return "content";
                case Independentsoft.Office.Word.InsertionBehavior.Paragraph:
                    return "p";
                case Independentsoft.Office.Word.InsertionBehavior.Page:
                    return "pg";
            }

            return null;
        }

        /// <summary>
        /// Several codes here do not spell out their member's name. For example,
        /// "bbPlcHdr" maps to StructuredDocumentTagPlaceholderText and "speller" maps to
        /// AutoCorrectEntry. ToString(GlossaryDocumentEntryType) mirrors these exact pairs, so both
        /// methods must be edited together.
        /// </summary>
        internal static Independentsoft.Office.Word.GlossaryDocumentEntryType LoadGlossaryDocumentEntryType(string val)
        {
            // Each branch is an exact, case-sensitive match, so "AutoExp" or "autoexp" fall
            // through to None just as an unknown code does.
            if (val == "autoExp")
            {
                return Independentsoft.Office.Word.GlossaryDocumentEntryType.AutomaticallyReplaceNameWithContent;
            }
            else if (val == "bbPlcHdr")
            {
                return Independentsoft.Office.Word.GlossaryDocumentEntryType.StructuredDocumentTagPlaceholderText;
            }
            else if (val == "formFld")
            {
                return Independentsoft.Office.Word.GlossaryDocumentEntryType.FormFieldHelpText;
            }
            else if (val == "normal")
            {
                return Independentsoft.Office.Word.GlossaryDocumentEntryType.Normal;
            }
            else if (val == "speller")
            {
                return Independentsoft.Office.Word.GlossaryDocumentEntryType.AutoCorrectEntry;
            }
            else if (val == "toolbar")
            {
                return Independentsoft.Office.Word.GlossaryDocumentEntryType.AutoTextUserInterfaceEntry;
            }

            // Any unlisted code, including null or the empty string, ends here. For example,
            // "normal " with a trailing space yields None, not Normal.
            return Independentsoft.Office.Word.GlossaryDocumentEntryType.None;
        }

        /// <summary>
        /// Writes a glossary entry type as its code. Together with LoadGlossaryDocumentEntryType,
        /// each of the six members round-trips: AutoCorrectEntry → "speller" → AutoCorrectEntry.
        /// </summary>
        internal static string ToString(Independentsoft.Office.Word.GlossaryDocumentEntryType type)
        {
            switch (type)
            {
                case Independentsoft.Office.Word.GlossaryDocumentEntryType.AutomaticallyReplaceNameWithContent:
                    return "autoExp";
                case Independentsoft.Office.Word.GlossaryDocumentEntryType.StructuredDocumentTagPlaceholderText:
                    return "bbPlcHdr";
                case Independentsoft.Office.Word.GlossaryDocumentEntryType.FormFieldHelpText:
                    return "formFld";
                case Independentsoft.Office.Word.GlossaryDocumentEntryType.Normal:
                    return "normal";
                case Independentsoft.Office.Word.GlossaryDocumentEntryType.AutoCorrectEntry:
                    return "speller";
                case Independentsoft.Office.Word.GlossaryDocumentEntryType.AutoTextUserInterfaceEntry:
                    return "toolbar";
            }

            // Reached for None and any member without a case, so None maps to null rather than to
            // a code.
            return null;
        }

        /// <summary>
        /// Reads a vertical alignment code. The four codes "both", "bottom", "center" and "top" are
        /// compared in turn, and since they are distinct the order of checks does not change the
        /// result.
        /// </summary>
        internal static Independentsoft.Office.Word.VerticalAlignmentType LoadVerticalAlignmentType(string value)
        {
            if (value == "both")
            {
                return Independentsoft.Office.Word.VerticalAlignmentType.Both;
            }
            if (value == "bottom")
            {
                return Independentsoft.Office.Word.VerticalAlignmentType.Bottom;
            }
            if (value == "center")
            {
                return Independentsoft.Office.Word.VerticalAlignmentType.Center;
            }
            if (value == "top")
            {
                return Independentsoft.Office.Word.VerticalAlignmentType.Top;
            }

            // Fallback for unmatched input, for example "Center" with a capital C returns None.
            return Independentsoft.Office.Word.VerticalAlignmentType.None;
        }

        /// <summary>
        /// Inverse of LoadVerticalAlignmentType. Each of Both, Bottom, Center and Top writes the
        /// exact lowercase code that Load accepts, and None gives null.
        /// </summary>
        internal static string ToString(Independentsoft.Office.Word.VerticalAlignmentType verticalAlignmentTypeValue)
        {
            switch (verticalAlignmentTypeValue)
            {
                case Independentsoft.Office.Word.VerticalAlignmentType.Both:
                    return "both";
                case Independentsoft.Office.Word.VerticalAlignmentType.Bottom:
                    return "bottom";
                case Independentsoft.Office.Word.VerticalAlignmentType.Center:
                    return "center";
                case Independentsoft.Office.Word.VerticalAlignmentType.Top:
                    return "top";
            }

            return null;
        }

        /// <summary>
        /// Reads a page border z-order code; only "back" and "front" are accepted, everything else
        /// becomes None.
        /// </summary>
        internal static Independentsoft.Office.Word.Sections.PageBorderZOrder LoadPageBorderZOrder(string value)
        {
            if (value == "back")
            {
                return Independentsoft.Office.Word.Sections.PageBorderZOrder.Back;
            }
            if (value == "front")
            {
                return Independentsoft.Office.Word.Sections.PageBorderZOrder.Front;
            }

            return Independentsoft.Office.Word.Sections.PageBorderZOrder.None;
        }

        /// <summary>
        /// Writes Back as "back" and Front as "front", matching LoadPageBorderZOrder; None and any
        /// other value yield null.
        /// </summary>
        internal static string ToString(Independentsoft.Office.Word.Sections.PageBorderZOrder type)
        {
            switch (type)
            {
                case Independentsoft.Office.Word.Sections.PageBorderZOrder.Back:
                    return "back";
                case Independentsoft.Office.Word.Sections.PageBorderZOrder.Front:
                    return "front";
            }

            return null;
        }

        /// <summary>
        /// Reads the reference a page border offset is measured from: "page" gives Page, "text"
        /// gives Text. Despite the method name ending in From, it returns a PageBorderOffset value.
        /// </summary>
        internal static Independentsoft.Office.Word.Sections.PageBorderOffset LoadPageBorderOffsetFrom(string value)
        {
            if (value == "page")
            {
                return Independentsoft.Office.Word.Sections.PageBorderOffset.Page;
            }
            if (value == "text")
            {
                return Independentsoft.Office.Word.Sections.PageBorderOffset.Text;
            }

            return Independentsoft.Office.Word.Sections.PageBorderOffset.None;
        }

        /// <summary>
        /// Counterpart of LoadPageBorderOffsetFrom, so the pair round-trips Page and Text through
        /// "page" and "text".
        /// </summary>
        internal static string ToString(Independentsoft.Office.Word.Sections.PageBorderOffset type)
        {
            switch (type)
            {
                case Independentsoft.Office.Word.Sections.PageBorderOffset.Page:
                    return "page";
                case Independentsoft.Office.Word.Sections.PageBorderOffset.Text:
                    return "text";
            }

            return null;
        }

        /// <summary>
        /// Reads which pages a page border appears on. The three codes are camel-cased, so the
        /// comparison only matches that exact casing, e.g. "allPages" but not "allpages".
        /// </summary>
        internal static Independentsoft.Office.Word.Sections.PageBorderDisplayType LoadPageBorderDisplayType(string value)
        {
            if (value == "allPages")
            {
                return Independentsoft.Office.Word.Sections.PageBorderDisplayType.AllPages;
            }
            if (value == "firstPage")
            {
                return Independentsoft.Office.Word.Sections.PageBorderDisplayType.FirstPage;
            }
            if (value == "notFirstPage")
            {
                return Independentsoft.Office.Word.Sections.PageBorderDisplayType.NotFirstPage;
            }

            return Independentsoft.Office.Word.Sections.PageBorderDisplayType.None;
        }

        /// <summary>
        /// Writes AllPages, FirstPage and NotFirstPage back to the same camel-cased codes
        /// LoadPageBorderDisplayType accepts; None gives null.
        /// </summary>
        internal static string ToString(Independentsoft.Office.Word.Sections.PageBorderDisplayType type)
        {
            switch (type)
            {
                case Independentsoft.Office.Word.Sections.PageBorderDisplayType.AllPages:
                    return "allPages";
                case Independentsoft.Office.Word.Sections.PageBorderDisplayType.FirstPage:
                    return "firstPage";
                case Independentsoft.Office.Word.Sections.PageBorderDisplayType.NotFirstPage:
                    return "notFirstPage";
            }

            return null;
        }

        /// <summary>
        /// Reads a table style conditional-formatting code. These codes do not spell out their
        /// member names: the "band1"/"band2" codes with "Horz" or "Vert" select row or column
        /// banding, and the corner codes use compass letters, so "ne" is top right, "nw" top left,
        /// "se" bottom right and "sw" bottom left.
        /// </summary>
        internal static Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType LoadTableStyleConditionalFormattingType(string value)
        {
            if (value == "band1Horz")
            {
                return Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.BandedRow;
            }
            if (value == "band1Vert")
            {
                return Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.BandedColumn;
            }
            // The second band codes map to the stripe members, not to a second BandedRow or
            // BandedColumn, e.g. "band2Vert" yields EvenColumnStripe.
            if (value == "band2Horz")
            {
                return Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.EvenRowStripe;
            }
            if (value == "band2Vert")
            {
                return Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.EvenColumnStripe;
            }
            if (value == "firstCol")
            {
                return Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.FirstColumn;
            }
            if (value == "firstRow")
            {
                return Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.FirstRow;
            }
            if (value == "lastCol")
            {
                return Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.LastColumn;
            }
            if (value == "lastRow")
            {
                return Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.LastRow;
            }
            // Compass pairs read north as top and east as right: "neCell" → TopRightCell, "swCell"
            // → BottomLeftCell.
            if (value == "neCell")
            {
                return Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.TopRightCell;
            }
            if (value == "nwCell")
            {
                return Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.TopLeftCell;
            }
            if (value == "seCell")
            {
                return Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.BottomRightCell;
            }
            if (value == "swCell")
            {
                return Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.BottomLeftCell;
            }
            if (value == "wholeTable")
            {
                return Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.WholeTable;
            }

            // All thirteen codes are distinct, so the check order never matters, and any other
            // string including null returns None.
            return Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.None;
        }

        /// <summary>
        /// Mirrors LoadTableStyleConditionalFormattingType pair for pair, so changing one code
        /// requires changing it in both methods to keep round trips working.
        /// </summary>
        internal static string ToString(Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType type)
        {
            switch (type)
            {
                case Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.BandedRow:
                    return "band1Horz";
                case Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.BandedColumn:
                    return "band1Vert";
                case Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.EvenRowStripe:
                    return "band2Horz";
                case Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.EvenColumnStripe:
                    return "band2Vert";
                case Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.FirstColumn:
                    return "firstCol";
                case Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.FirstRow:
                    return "firstRow";
                case Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.LastColumn:
                    return "lastCol";
                case Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.LastRow:
                    return "lastRow";
                case Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.TopRightCell:
                    return "neCell";
                case Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.TopLeftCell:
                    return "nwCell";
                case Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.BottomRightCell:
                    return "seCell";
                case Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.BottomLeftCell:
                    return "swCell";
                case Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingType.WholeTable:
                    return "wholeTable";
            }

            return null;
        }

        /// <summary>
        /// Reads a math style code: "b", "bi", "i" and "p" become Bold, BoldItalic, Italic and
        /// Plain. "p" also appears in LoadInsertionBehavior with a different meaning, which works
        /// only because each method has its own table.
        /// </summary>
        internal static Independentsoft.Office.Word.Math.MathStyle LoadMathStyle(string value)
        {
            if (value == "b")
            {
                return Independentsoft.Office.Word.Math.MathStyle.Bold;
            }
            // "bi" is matched as a whole string, so it never collides with "b" or "i" even though
            // it contains both letters.
            if (value == "bi")
            {
                return Independentsoft.Office.Word.Math.MathStyle.BoldItalic;
            }
            if (value == "i")
            {
                return Independentsoft.Office.Word.Math.MathStyle.Italic;
            }
            if (value == "p")
            {
                return Independentsoft.Office.Word.Math.MathStyle.Plain;
            }

            return Independentsoft.Office.Word.Math.MathStyle.None;
        }

        /// <summary>
        /// Writes the one- or two-letter math style codes that LoadMathStyle reads back; None and
        /// any unlisted member give null.
        /// </summary>
        internal static string ToString(Independentsoft.Office.Word.Math.MathStyle mathStyleValue)
        {
            switch (mathStyleValue)
            {
                case Independentsoft.Office.Word.Math.MathStyle.Bold:
                    return "b";
                case Independentsoft.Office.Word.Math.MathStyle.BoldItalic:
                    return "bi";
                case Independentsoft.Office.Word.Math.MathStyle.Italic:
                    return "i";
                case Independentsoft.Office.Word.Math.MathStyle.Plain:
                    return "p";
            }

            return null;
        }

        /// <summary>
        /// Reads a section break type code, returning None for anything outside the five accepted
        /// camel-cased codes.
        /// </summary>
        internal static Independentsoft.Office.Word.Sections.SectionType LoadSectionType(string value)
        {
            if ("continuous" == value)
            {
                return Independentsoft.Office.Word.Sections.SectionType.Continuous;
            }
            if ("evenPage" == value)
            {
                return Independentsoft.Office.Word.Sections.SectionType.EvenPage;
            }
            // The comparison is exact and case-sensitive, so this branch accepts only "nextColumn"
            // with a small n, and ToString(SectionType) writes the same spelling. If one side's
            // spelling changes, the other must change with it, or the value stops surviving a
            // round trip.
            if ("nextColumn" == value)
            {
                return Independentsoft.Office.Word.Sections.SectionType.NextColumn;
            }
            if ("nextPage" == value)
            {
                return Independentsoft.Office.Word.Sections.SectionType.NextPage;
            }
            if ("oddPage" == value)
            {
                return Independentsoft.Office.Word.Sections.SectionType.OddPage;
            }

            return Independentsoft.Office.Word.Sections.SectionType.None;
        }

        /// <summary>
        /// Writes each of the five section types as the code LoadSectionType accepts, e.g. OddPage
        /// → "oddPage" → OddPage; None and unlisted members give null.
        /// </summary>
        internal static string ToString(Independentsoft.Office.Word.Sections.SectionType sectionType)
        {
            switch (sectionType)
            {
                case Independentsoft.Office.Word.Sections.SectionType.Continuous:
                    return "continuous";
                case Independentsoft.Office.Word.Sections.SectionType.EvenPage:
                    return "evenPage";
                case Independentsoft.Office.Word.Sections.SectionType.NextColumn:
                    return "nextColumn";
                case Independentsoft.Office.Word.Sections.SectionType.NextPage:
                    return "nextPage";
                case Independentsoft.Office.Word.Sections.SectionType.OddPage:
                    return "oddPage";
            }

            return null;
        }

		/// <summary>
		/// The pairs in this switch must stay identical to those in LoadScreenSize so that writing
		/// a value and reading it back returns the same member. Each code is the size that its
		/// member's name carries.
		/// </summary>
		internal static string ToString(Independentsoft.Office.Word.ScreenSize screenSize)
		{
			// The codes are width x height strings, so a new ScreenSize member needs a case here
			// and a matching check in LoadScreenSize, or it writes as null and reads back as None.
			switch(screenSize)
			{
			case Independentsoft.Office.Word.ScreenSize.Size1024x768:	
				return "1024x768";
			case Independentsoft.Office.Word.ScreenSize.Size1152x882:	
				return "1152x882";
			case Independentsoft.Office.Word.ScreenSize.Size1152x900:	
				return "1152x900";
			case Independentsoft.Office.Word.ScreenSize.Size1280x1024:	
				return "1280x1024";
			case Independentsoft.Office.Word.ScreenSize.Size1600x1200:	
				return "1600x1200";
			case Independentsoft.Office.Word.ScreenSize.Size1800x1440:	
				return "1800x1440";
			case Independentsoft.Office.Word.ScreenSize.Size1920x1200:	
				return "1920x1200";
			case Independentsoft.Office.Word.ScreenSize.Size544x376:	
				return "544x376";
			case Independentsoft.Office.Word.ScreenSize.Size640x480:	
				return "640x480";
			case Independentsoft.Office.Word.ScreenSize.Size720x512:	
				return "720x512";
			case Independentsoft.Office.Word.ScreenSize.Size800x600:	
				return "800x600";
			}

			// Null for None or any member not listed above, matching LoadScreenSize's treatment of
			// null as None.
			return null;
		}

        /// <summary>
        /// Reads a screen size code. Matching is whole-string, so "1152x882" and "1152x900" are
        /// kept apart despite their shared prefix. Strings with spaces or an uppercase X, such as
        /// "1024 x 768" or "1024X768", are not recognised.
        /// </summary>
        internal static Independentsoft.Office.Word.ScreenSize LoadScreenSize(string value)
        {
            if ("1024x768" == value)
            {
                return Independentsoft.Office.Word.ScreenSize.Size1024x768;
            }

            if ("1152x882" == value)
            {
                return Independentsoft.Office.Word.ScreenSize.Size1152x882;
            }

            if ("1152x900" == value)
            {
                return Independentsoft.Office.Word.ScreenSize.Size1152x900;
            }

            if ("1280x1024" == value)
            {
                return Independentsoft.Office.Word.ScreenSize.Size1280x1024;
            }

            if ("1600x1200" == value)
            {
                return Independentsoft.Office.Word.ScreenSize.Size1600x1200;
            }

            if ("1800x1440" == value)
            {
                return Independentsoft.Office.Word.ScreenSize.Size1800x1440;
            }

            if ("1920x1200" == value)
            {
                return Independentsoft.Office.Word.ScreenSize.Size1920x1200;
            }

            if ("544x376" == value)
            {
                return Independentsoft.Office.Word.ScreenSize.Size544x376;
            }

            if ("640x480" == value)
            {
                return Independentsoft.Office.Word.ScreenSize.Size640x480;
            }

            if ("720x512" == value)
            {
                return Independentsoft.Office.Word.ScreenSize.Size720x512;
            }

            if ("800x600" == value)
            {
                return Independentsoft.Office.Word.ScreenSize.Size800x600;
            }

            // Any size not among the eleven listed, for example "1366x768", returns None, as do
            // null and the empty string.
            return Independentsoft.Office.Word.ScreenSize.None;
        }
    }
}
