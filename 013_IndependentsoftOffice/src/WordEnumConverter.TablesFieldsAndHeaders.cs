/*
 * Converts between Word enumeration values and the strings stored for them. There is one
 * Parse/Format pair per enum, covering date mappings, text-box form fields, top/bottom alignment,
 * cell merging, table layout and overlap, header/footer kinds, glossary galleries and proof state,
 * plus a lone parser for vertical merge revisions. Every string comes from jv.vtr with a numeric
 * key, and a parser and its formatter use the same key for each named member. Parsers test keys in
 * order and return a fallback member when nothing matches. All formatters except
 * FormatHeaderFooterType return the key-53194 string for unmatched values. The methods are static
 * and keep no state, so no call order matters.
 */
using Independentsoft.Office.Word;
using Independentsoft.Office.Word.CustomMarkup;
using Independentsoft.Office.Word.Fields;
using Independentsoft.Office.Word.HeaderFooter;
using Independentsoft.Office.Word.Math;
using Independentsoft.Office.Word.Tables;
using System;

internal partial class WordEnumConverter
{
	/// <summary>
	/// Compares b with ordinal, case-sensitive string equality against each key in turn. For
	/// example, b equal to jv.vtr(56516) returns DateTime, while text differing from all three keys
	/// in any character returns None.
	/// </summary>
	internal static DateMappingType ParseDateMappingType(string b)
	{
		if (b == jv.vtr(30694))
		{
			return DateMappingType.Date;
		}
		else if (b == jv.vtr(56516))
		{
			return DateMappingType.DateTime;
		}
		if (b == jv.vtr(65188))
		{
			return DateMappingType.Text;
		}
		return DateMappingType.None;
	}

	/// <summary>
	/// Writes back the same key the parser reads for each member. None, or any unnamed value such
	/// as an integer cast to the enum, yields jv.vtr(53194).
	/// </summary>
	internal static string FormatDateMappingType(DateMappingType b)
	{
		// Each branch returns immediately, so at most one key is produced per call.
		if (b == DateMappingType.Date)
		{
			return jv.vtr(30694);
		}
		if (b == DateMappingType.DateTime)
		{
			return jv.vtr(56516);
		}
		if (b == DateMappingType.Text)
		{
			return jv.vtr(65188);
		}
		return jv.vtr(53194);
	}

	/// <summary>
	/// Key 30694 serves Date here, as it does in ParseDateMappingType, so the same stored string
	/// decodes to the Date member of whichever enum the caller parses into. Six keys are tested in
	/// order, the first equal one wins, and unmatched text returns None.
	/// </summary>
	internal static TextBoxFormFieldType ParseTextBoxFormFieldType(string b)
	{
		if (b == jv.vtr(56531))
		{
			return TextBoxFormFieldType.Calculated;
		}
		else if (b == jv.vtr(56488))
		{
			return TextBoxFormFieldType.CurrentDate;
		}
		else if (b == jv.vtr(56484))
		{
			return TextBoxFormFieldType.CurrentTime;
		}
		else if (b == jv.vtr(30694))
		{
			return TextBoxFormFieldType.Date;
		}
		else if (b == jv.vtr(56496))
		{
			return TextBoxFormFieldType.Number;
		}
		if (b == jv.vtr(56457))
		{
			return TextBoxFormFieldType.Regular;
		}
		return TextBoxFormFieldType.None;
	}

	/// <summary>
	/// Mirrors ParseTextBoxFormFieldType key for key. Changing a key in one method without the
	/// other stops that member from reading back as itself. Unnamed values give the key-53194
	/// string.
	/// </summary>
	internal static string FormatTextBoxFormFieldType(TextBoxFormFieldType b)
	{
		if (b == TextBoxFormFieldType.Calculated)
		{
			return jv.vtr(56531);
		}
		if (b == TextBoxFormFieldType.CurrentDate)
		{
			return jv.vtr(56488);
		}
		if (b == TextBoxFormFieldType.CurrentTime)
		{
			return jv.vtr(56484);
		}
		if (b == TextBoxFormFieldType.Date)
		{
			return jv.vtr(30694);
		}
		if (b == TextBoxFormFieldType.Number)
		{
			return jv.vtr(56496);
		}
		if (b == TextBoxFormFieldType.Regular)
		{
			return jv.vtr(56457);
		}
		return jv.vtr(53194);
	}

	/// <summary>
	/// Only two keys are recognised, and any other text becomes None.
	/// </summary>
	internal static TopBottomAlignment ParseTopBottomAlignment(string b)
	{
		if (b == jv.vtr(32016))
		{
			return TopBottomAlignment.Top;
		}
		else if (b == jv.vtr(52144))
		{
			return TopBottomAlignment.Bottom;
		}
		return TopBottomAlignment.None;
	}

	/// <summary>
	/// None and any unnamed value both produce jv.vtr(53194), so the output string alone cannot
	/// tell them apart.
	/// </summary>
	internal static string FormatTopBottomAlignment(TopBottomAlignment b)
	{
		if (b == TopBottomAlignment.Top)
		{
			return jv.vtr(32016);
		}
		if (b == TopBottomAlignment.Bottom)
		{
			return jv.vtr(52144);
		}
		return jv.vtr(53194);
	}

	/// <summary>
	/// Continue is tested before Restart. Both branches return early, so the order matters only if
	/// the two keys produced the same string.
	/// </summary>
	internal static MergeCellType ParseMergeCellType(string b)
	{
		if (b == jv.vtr(56449))
		{
			return MergeCellType.Continue;
		}
		else if (b == jv.vtr(56472))
		{
			return MergeCellType.Restart;
		}
		return MergeCellType.None;
	}

	/// <summary>
	/// Uses the same two keys as ParseMergeCellType, with the shared 53194 fallback for None.
	/// </summary>
	internal static string FormatMergeCellType(MergeCellType b)
	{
		if (b == MergeCellType.Continue)
		{
			return jv.vtr(56449);
		}
		if (b == MergeCellType.Restart)
		{
			return jv.vtr(56472);
		}
		return jv.vtr(53194);
	}

	/// <summary>
	/// The formatter comes before its parser here, but the pair shares keys 56464 and 51577 exactly
	/// like the others.
	/// </summary>
	internal static string FormatTableLayout(TableLayout b)
	{
		if (b == TableLayout.AutoFit)
		{
			return jv.vtr(56464);
		}
		if (b == TableLayout.Fixed)
		{
			return jv.vtr(51577);
		}
		return jv.vtr(53194);
	}

	/// <summary>
	/// Reverses FormatTableLayout: AutoFit and Fixed come from their keys, and anything else is
	/// None.
	/// </summary>
	internal static TableLayout ParseTableLayout(string b)
	{
		if (b == jv.vtr(56464))
		{
			return TableLayout.AutoFit;
		}
		else if (b == jv.vtr(51577))
		{
			return TableLayout.Fixed;
		}
		return TableLayout.None;
	}

	/// <summary>
	/// Text matching neither the Never key nor the Overlap key returns None.
	/// </summary>
	internal static TableOverlap ParseTableOverlap(string b)
	{
		if (b == jv.vtr(56424))
		{
			return TableOverlap.Never;
		}
		else if (b == jv.vtr(56418))
		{
			return TableOverlap.Overlap;
		}
		return TableOverlap.None;
	}

	/// <summary>
	/// Returns the parser's keys for Never and Overlap, and jv.vtr(53194) for everything else.
	/// </summary>
	internal static string FormatTableOverlap(TableOverlap b)
	{
		if (b == TableOverlap.Never)
		{
			return jv.vtr(56424);
		}
		if (b == TableOverlap.Overlap)
		{
			return jv.vtr(56418);
		}
		return jv.vtr(53194);
	}

	/// <summary>
	/// Unlike the other formatters, the fallback here is jv.vtr(52101), not 53194. Default and any
	/// unnamed value are written with the same key that FormatGalleryType uses for NoGallery.
	/// </summary>
	internal static string FormatHeaderFooterType(HeaderFooterType b)
	{
		if (b == HeaderFooterType.First)
		{
			return jv.vtr(56442);
		}
		if (b == HeaderFooterType.Even)
		{
			return jv.vtr(56444);
		}
		return jv.vtr(52101);
	}

	/// <summary>
	/// Unmatched text returns Default rather than a None member. As a result, the Default that
	/// FormatHeaderFooterType writes as key 52101 reads back as Default whenever that string
	/// differs from the First and Even keys.
	/// </summary>
	internal static HeaderFooterType ParseHeaderFooterType(string b)
	{
		if (b == jv.vtr(56442))
		{
			return HeaderFooterType.First;
		}
		else if (b == jv.vtr(56444))
		{
			return HeaderFooterType.Even;
		}
		return HeaderFooterType.Default;
	}

	/// <summary>
	/// A linear chain of 38 equality tests, each calling jv.vtr. Text matching no key pays for all
	/// of them before returning None, and the first equal key wins.
	/// </summary>
	internal static GlossaryDocumentGalleryType ParseGalleryType(string b)
	{
		if (b == jv.vtr(56439))
		{
			return GlossaryDocumentGalleryType.All;
		}
		else if (b == jv.vtr(56395))
		{
			return GlossaryDocumentGalleryType.AutoText;
		}
		else if (b == jv.vtr(56387))
		{
			return GlossaryDocumentGalleryType.Bibliography;
		}
		else if (b == jv.vtr(56391))
		{
			return GlossaryDocumentGalleryType.CoverPage;
		}
		else if (b == jv.vtr(56415))
		{
			return GlossaryDocumentGalleryType.CustomAutoText;
		}
		else if (b == jv.vtr(56363))
		{
			return GlossaryDocumentGalleryType.CustomBibliography;
		}
		else if (b == jv.vtr(56355))
		{
			return GlossaryDocumentGalleryType.CustomCoverPage;
		}
		else if (b == jv.vtr(56383))
		{
			return GlossaryDocumentGalleryType.CustomEquation;
		}
		else if (b == jv.vtr(56368))
		{
			return GlossaryDocumentGalleryType.CustomFooter;
		}
		else if (b == jv.vtr(56335))
		{
			return GlossaryDocumentGalleryType.CustomHeader;
		}
		else if (b == jv.vtr(56326))
		{
			return GlossaryDocumentGalleryType.Custom1;
		}
		else if (b == jv.vtr(56350))
		{
			return GlossaryDocumentGalleryType.Custom2;
		}
		else if (b == jv.vtr(56342))
		{
			return GlossaryDocumentGalleryType.Custom3;
		}
		else if (b == jv.vtr(56814))
		{
			return GlossaryDocumentGalleryType.Custom4;
		}
		else if (b == jv.vtr(56806))
		{
			return GlossaryDocumentGalleryType.Custom5;
		}
		else if (b == jv.vtr(56830))
		{
			return GlossaryDocumentGalleryType.CustomPageNumber;
		}
		else if (b == jv.vtr(56820))
		{
			return GlossaryDocumentGalleryType.CustomPageNumberAtBottom;
		}
		else if (b == jv.vtr(56769))
		{
			return GlossaryDocumentGalleryType.CustomPageNumberAtMargins;
		}
		else if (b == jv.vtr(56784))
		{
			return GlossaryDocumentGalleryType.CustomPageNumberAtTop;
		}
		else if (b == jv.vtr(56749))
		{
			return GlossaryDocumentGalleryType.CustomQuickParts;
		}
		else if (b == jv.vtr(56766))
		{
			return GlossaryDocumentGalleryType.CustomTableOfContents;
		}
		else if (b == jv.vtr(56716))
		{
			// Each test compares whole strings, so CustomTable and CustomTableOfContents are
			// matched independently of the order they are tested in.
			return GlossaryDocumentGalleryType.CustomTable;
		}
		else if (b == jv.vtr(56731))
		{
			return GlossaryDocumentGalleryType.CustomTextBox;
		}
		else if (b == jv.vtr(56720))
		{
			return GlossaryDocumentGalleryType.CustomWatermark;
		}
		else if (b == jv.vtr(52101))
		{
			return GlossaryDocumentGalleryType.NoGallery;
		}
		else if (b == jv.vtr(18823))
		{
			return GlossaryDocumentGalleryType.DocumentParts;
		}
		else if (b == jv.vtr(56673))
		{
			return GlossaryDocumentGalleryType.Equations;
		}
		else if (b == jv.vtr(56678))
		{
			return GlossaryDocumentGalleryType.Footers;
		}
		else if (b == jv.vtr(56697))
		{
			return GlossaryDocumentGalleryType.Headers;
		}
		else if (b == jv.vtr(21408))
		{
			return GlossaryDocumentGalleryType.PageNumbers;
		}
		else if (b == jv.vtr(56700))
		{
			return GlossaryDocumentGalleryType.PageNumbersAtBottom;
		}
		else if (b == jv.vtr(56693))
		{
			return GlossaryDocumentGalleryType.PageNumbersAtMargins;
		}
		else if (b == jv.vtr(56640))
		{
			return GlossaryDocumentGalleryType.PageNumbersAtTop;
		}
		else if (b == jv.vtr(56665))
		{
			return GlossaryDocumentGalleryType.StructuredDocumentTagPlaceholderText;
		}
		else if (b == jv.vtr(56661))
		{
			return GlossaryDocumentGalleryType.TableOfContents;
		}
		else if (b == jv.vtr(56615))
		{
			return GlossaryDocumentGalleryType.Table;
		}
		else if (b == jv.vtr(56634))
		{
			return GlossaryDocumentGalleryType.TextBox;
		}
		if (b == jv.vtr(56627))
		{
			return GlossaryDocumentGalleryType.Watermark;
		}
		// None is distinct from NoGallery: None comes only from text matching no key.
		return GlossaryDocumentGalleryType.None;
	}

	/// <summary>
	/// Checks members in the same order as ParseGalleryType, with the same key per member. None and
	/// unnamed values fall through all 38 tests to jv.vtr(53194).
	/// </summary>
	internal static string FormatGalleryType(GlossaryDocumentGalleryType b)
	{
		if (b == GlossaryDocumentGalleryType.All)
		{
			return jv.vtr(56439);
		}
		if (b == GlossaryDocumentGalleryType.AutoText)
		{
			return jv.vtr(56395);
		}
		if (b == GlossaryDocumentGalleryType.Bibliography)
		{
			return jv.vtr(56387);
		}
		if (b == GlossaryDocumentGalleryType.CoverPage)
		{
			return jv.vtr(56391);
		}
		if (b == GlossaryDocumentGalleryType.CustomAutoText)
		{
			return jv.vtr(56415);
		}
		if (b == GlossaryDocumentGalleryType.CustomBibliography)
		{
			return jv.vtr(56363);
		}
		if (b == GlossaryDocumentGalleryType.CustomCoverPage)
		{
			return jv.vtr(56355);
		}
		if (b == GlossaryDocumentGalleryType.CustomEquation)
		{
			return jv.vtr(56383);
		}
		if (b == GlossaryDocumentGalleryType.CustomFooter)
		{
			return jv.vtr(56368);
		}
		if (b == GlossaryDocumentGalleryType.CustomHeader)
		{
			return jv.vtr(56335);
		}
		if (b == GlossaryDocumentGalleryType.Custom1)
		{
			return jv.vtr(56326);
		}
		if (b == GlossaryDocumentGalleryType.Custom2)
		{
			return jv.vtr(56350);
		}
		if (b == GlossaryDocumentGalleryType.Custom3)
		{
			return jv.vtr(56342);
		}
		if (b == GlossaryDocumentGalleryType.Custom4)
		{
			return jv.vtr(56814);
		}
		if (b == GlossaryDocumentGalleryType.Custom5)
		{
			return jv.vtr(56806);
		}
		if (b == GlossaryDocumentGalleryType.CustomPageNumber)
		{
			return jv.vtr(56830);
		}
		if (b == GlossaryDocumentGalleryType.CustomPageNumberAtBottom)
		{
			return jv.vtr(56820);
		}
		if (b == GlossaryDocumentGalleryType.CustomPageNumberAtMargins)
		{
			return jv.vtr(56769);
		}
		if (b == GlossaryDocumentGalleryType.CustomPageNumberAtTop)
		{
			return jv.vtr(56784);
		}
		if (b == GlossaryDocumentGalleryType.CustomQuickParts)
		{
			return jv.vtr(56749);
		}
		if (b == GlossaryDocumentGalleryType.CustomTableOfContents)
		{
			return jv.vtr(56766);
		}
		if (b == GlossaryDocumentGalleryType.CustomTable)
		{
			return jv.vtr(56716);
		}
		if (b == GlossaryDocumentGalleryType.CustomTextBox)
		{
			return jv.vtr(56731);
		}
		if (b == GlossaryDocumentGalleryType.CustomWatermark)
		{
			return jv.vtr(56720);
		}
		// NoGallery is written with key 52101, not the 53194 fallback that None receives.
		if (b == GlossaryDocumentGalleryType.NoGallery)
		{
			return jv.vtr(52101);
		}
		if (b == GlossaryDocumentGalleryType.DocumentParts)
		{
			return jv.vtr(18823);
		}
		if (b == GlossaryDocumentGalleryType.Equations)
		{
			return jv.vtr(56673);
		}
		if (b == GlossaryDocumentGalleryType.Footers)
		{
			return jv.vtr(56678);
		}
		if (b == GlossaryDocumentGalleryType.Headers)
		{
			return jv.vtr(56697);
		}
		if (b == GlossaryDocumentGalleryType.PageNumbers)
		{
			return jv.vtr(21408);
		}
		if (b == GlossaryDocumentGalleryType.PageNumbersAtBottom)
		{
			return jv.vtr(56700);
		}
		if (b == GlossaryDocumentGalleryType.PageNumbersAtMargins)
		{
			return jv.vtr(56693);
		}
		if (b == GlossaryDocumentGalleryType.PageNumbersAtTop)
		{
			return jv.vtr(56640);
		}
		if (b == GlossaryDocumentGalleryType.StructuredDocumentTagPlaceholderText)
		{
			return jv.vtr(56665);
		}
		if (b == GlossaryDocumentGalleryType.TableOfContents)
		{
			return jv.vtr(56661);
		}
		if (b == GlossaryDocumentGalleryType.Table)
		{
			return jv.vtr(56615);
		}
		if (b == GlossaryDocumentGalleryType.TextBox)
		{
			return jv.vtr(56634);
		}
		if (b == GlossaryDocumentGalleryType.Watermark)
		{
			return jv.vtr(56627);
		}
		// Reached for None and for any value without a branch above.
		return jv.vtr(53194);
	}

	/// <summary>
	/// Two keys, Clean then Dirty, with None for any other text.
	/// </summary>
	internal static ProofStateType ParseProofState(string b)
	{
		if (b == jv.vtr(56584))
		{
			return ProofStateType.Clean;
		}
		else if (b == jv.vtr(56578))
		{
			return ProofStateType.Dirty;
		}
		return ProofStateType.None;
	}

	/// <summary>
	/// Writes the keys ParseProofState reads, and jv.vtr(53194) for None or unnamed values.
	/// </summary>
	internal static string FormatProofState(ProofStateType b)
	{
		if (b == ProofStateType.Clean)
		{
			return jv.vtr(56584);
		}
		if (b == ProofStateType.Dirty)
		{
			return jv.vtr(56578);
		}
		return jv.vtr(53194);
	}

	/// <summary>
	/// Tests the two vertical-merge keys in order and returns None for anything else. Like every
	/// method here, its result depends only on b.
	/// </summary>
	internal static VerticalMergeRevisionType ParseVerticalMergeRevisionType(string b)
	{
		if (b == jv.vtr(56580))
		{
			return VerticalMergeRevisionType.VerticallyMergedCell;
		}
		else if (b == jv.vtr(56607))
		{
			return VerticalMergeRevisionType.VerticallySplitCell;
		}
		return VerticalMergeRevisionType.None;
	}
}
