/*
 * Converts between the spreadsheet library's PaperSize and TotalsRowFunction enums and their
 * string forms, with one parse method and one format method per enum. Each parse method compares
 * the input against a fixed list of jv.vtr keys in order and returns the member paired with the
 * first match. Each format method walks the same pairs in the other direction. For every listed
 * member both directions use the same key, so a listed member survives a format-then-parse round
 * trip as long as no two keys yield the same string. Unmatched input falls back to a default in
 * each direction.
 */
using Independentsoft.Office.Spreadsheet;
using Independentsoft.Office.Spreadsheet.Tables;

internal partial class SpreadsheetEnumConverter
{
	/// <summary>
	/// The private constructor stops code outside the class from creating an instance, so the
	/// static methods below are called on the type itself.
	/// </summary>
	private SpreadsheetEnumConverter()
	{
	}

	/// <summary>
	/// Returns true when value matches either of two keys. 27694 is the key that ParsePaperSize
	/// maps to LetterPaper and that FormatPaperSize returns for unlisted members; 27691 is not
	/// among ParsePaperSize's keys.
	/// </summary>
	internal static bool IsDefaultPaperSize(string value)
	{
		// String == compares ordinally and case-sensitively and does not throw on a null value, so
		// a differently cased string counts as not default.
		if (value == jv.vtr(27694) || value == jv.vtr(27691))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// A linear chain of 66 ordinal comparisons, where the first key that equals value decides the
	/// result. A string that matches no key, such as one with different casing or extra whitespace,
	/// passes every test and returns PaperSize.None.
	/// </summary>
	internal static PaperSize ParsePaperSize(string value)
	{
		// LetterPaper is checked first and uses the same key that FormatPaperSize returns as its
		// fallback, so formatting PaperSize.None and parsing the result gives LetterPaper rather
		// than None.
		if (value == jv.vtr(27694))
		{
			return PaperSize.LetterPaper;
		}
		if (value == jv.vtr(67655))
		{
			return PaperSize.LegalPaper;
		}
		if (value == jv.vtr(67653))
		{
			return PaperSize.StandardPaper10x11;
		}
		if (value == jv.vtr(67674))
		{
			return PaperSize.StandardPaper10x14;
		}
		if (value == jv.vtr(67679))
		{
			return PaperSize.StandardPaper11x17;
		}
		if (value == jv.vtr(67676))
		{
			return PaperSize.StandardPaper15x11;
		}
		if (value == jv.vtr(67665))
		{
			return PaperSize.StandardPaper9x11;
		}
		if (value == jv.vtr(67670))
		{
			return PaperSize.SuperAPaper;
		}
		// The A-series, B-series, envelope and remaining sizes follow in the same order as in
		// FormatPaperSize, pairing each member with the same key. Keep the two lists matched when
		// adding or changing a size.
		if (value == jv.vtr(67627))
		{
			return PaperSize.A2Paper;
		}
		if (value == jv.vtr(67624))
		{
			return PaperSize.A3Paper;
		}
		if (value == jv.vtr(67630))
		{
			return PaperSize.A3ExtraPaper;
		}
		if (value == jv.vtr(67619))
		{
			return PaperSize.A3ExtraTransversePaper;
		}
		if (value == jv.vtr(67616))
		{
			return PaperSize.A3TransversePaper;
		}
		if (value == jv.vtr(67621))
		{
			return PaperSize.A4Paper;
		}
		if (value == jv.vtr(67643))
		{
			return PaperSize.A4ExtraPaper;
		}
		if (value == jv.vtr(67640))
		{
			return PaperSize.A4PlusPaper;
		}
		if (value == jv.vtr(67645))
		{
			return PaperSize.A4TransversePaper;
		}
		if (value == jv.vtr(67634))
		{
			return PaperSize.A4SmallPaper;
		}
		if (value == jv.vtr(67639))
		{
			return PaperSize.A5Paper;
		}
		if (value == jv.vtr(67636))
		{
			return PaperSize.A5ExtraPaper;
		}
		if (value == jv.vtr(67593))
		{
			return PaperSize.A5TransversePaper;
		}
		if (value == jv.vtr(67598))
		{
			return PaperSize.SuperBPaper;
		}
		if (value == jv.vtr(67587))
		{
			return PaperSize.B4Paper;
		}
		if (value == jv.vtr(67584))
		{
			return PaperSize.B5Paper;
		}
		if (value == jv.vtr(67589))
		{
			return PaperSize.ISOB5ExtraPaper;
		}
		if (value == jv.vtr(67610))
		{
			return PaperSize.JISB5TransversePaper;
		}
		if (value == jv.vtr(67615))
		{
			return PaperSize.CPaper;
		}
		if (value == jv.vtr(67612))
		{
			return PaperSize.DPaper;
		}
		// From here through C65Envelope the chain covers the envelope members, whose keys also
		// appear in the matching branches of FormatPaperSize.
		if (value == jv.vtr(67601))
		{
			return PaperSize.Pound10Envelope;
		}
		if (value == jv.vtr(67606))
		{
			return PaperSize.Pound11Envelope;
		}
		if (value == jv.vtr(68075))
		{
			return PaperSize.Pound12Envelope;
		}
		if (value == jv.vtr(68072))
		{
			return PaperSize.Pound14Envelope;
		}
		if (value == jv.vtr(68077))
		{
			return PaperSize.Pound9Envelope;
		}
		if (value == jv.vtr(68066))
		{
			return PaperSize.B4Envelope;
		}
		if (value == jv.vtr(68071))
		{
			return PaperSize.B5Envelope;
		}
		if (value == jv.vtr(68068))
		{
			return PaperSize.B6Envelope;
		}
		if (value == jv.vtr(68089))
		{
			return PaperSize.C3Envelope;
		}
		if (value == jv.vtr(68094))
		{
			return PaperSize.C4Envelope;
		}
		if (value == jv.vtr(68083))
		{
			return PaperSize.C5Envelope;
		}
		if (value == jv.vtr(68080))
		{
			return PaperSize.C6Envelope;
		}
		if (value == jv.vtr(68085))
		{
			return PaperSize.C65Envelope;
		}
		if (value == jv.vtr(68042))
		{
			return PaperSize.DLEnvelope;
		}
		if (value == jv.vtr(68047))
		{
			return PaperSize.InviteEnvelope;
		}
		if (value == jv.vtr(68044))
		{
			return PaperSize.ItalyEnvelope;
		}
		if (value == jv.vtr(68033))
		{
			return PaperSize.MonarchEnvelope;
		}
		if (value == jv.vtr(68038))
		{
			return PaperSize.Envelope634;
		}
		if (value == jv.vtr(68059))
		{
			return PaperSize.EPaper;
		}
		if (value == jv.vtr(68056))
		{
			return PaperSize.ExecutivePaper;
		}
		if (value == jv.vtr(68062))
		{
			return PaperSize.GermanLegalFanfold;
		}
		if (value == jv.vtr(68051))
		{
			return PaperSize.GermanStandardFanfold;
		}
		if (value == jv.vtr(68048))
		{
			return PaperSize.USStandardFanfold;
		}
		if (value == jv.vtr(68053))
		{
			return PaperSize.FolioPaper;
		}
		if (value == jv.vtr(68010))
		{
			return PaperSize.ISOB4;
		}
		if (value == jv.vtr(68015))
		{
			return PaperSize.JapaneseDoublePostcard;
		}
		// Ledger, LetterSmall and Tabloid use keys from the 52xxx range while their neighbours use
		// 68xxx keys. A change to one of these keys must be made in both methods.
		if (value == jv.vtr(52146))
		{
			return PaperSize.LedgerPaper;
		}
		if (value == jv.vtr(68012))
		{
			return PaperSize.LegalExtraPaper;
		}
		if (value == jv.vtr(68001))
		{
			return PaperSize.LetterExtraPaper;
		}
		if (value == jv.vtr(68006))
		{
			return PaperSize.LetterExtraTransversePaper;
		}
		if (value == jv.vtr(68027))
		{
			return PaperSize.LetterPlusPaper;
		}
		if (value == jv.vtr(68024))
		{
			return PaperSize.LetterTransversePaper;
		}
		if (value == jv.vtr(52158))
		{
			return PaperSize.LetterSmallPaper;
		}
		if (value == jv.vtr(68029))
		{
			return PaperSize.NotePaper;
		}
		if (value == jv.vtr(68018))
		{
			return PaperSize.QuartoPaper;
		}
		if (value == jv.vtr(68023))
		{
			return PaperSize.StatementPaper;
		}
		if (value == jv.vtr(52156))
		{
			return PaperSize.TabloidPaper;
		}
		if (value == jv.vtr(68021))
		{
			return PaperSize.TabloidExtraPaper;
		}
		// Reached only when no key matched. The None result lets callers tell an unrecognised size
		// apart from any listed size.
		return PaperSize.None;
	}

	/// <summary>
	/// The reverse of ParsePaperSize, checking the same 66 members in the same order and returning
	/// each one's key string.
	/// </summary>
	internal static string FormatPaperSize(PaperSize value)
	{
		// Example trace: FormatPaperSize(PaperSize.A4Paper) fails the first 13 tests and returns
		// jv.vtr(67621). ParsePaperSize then matches that string at its 14th test and returns
		// A4Paper.
		if (value == PaperSize.LetterPaper)
		{
			return jv.vtr(27694);
		}
		if (value == PaperSize.LegalPaper)
		{
			return jv.vtr(67655);
		}
		if (value == PaperSize.StandardPaper10x11)
		{
			return jv.vtr(67653);
		}
		if (value == PaperSize.StandardPaper10x14)
		{
			return jv.vtr(67674);
		}
		if (value == PaperSize.StandardPaper11x17)
		{
			return jv.vtr(67679);
		}
		if (value == PaperSize.StandardPaper15x11)
		{
			return jv.vtr(67676);
		}
		if (value == PaperSize.StandardPaper9x11)
		{
			return jv.vtr(67665);
		}
		if (value == PaperSize.SuperAPaper)
		{
			return jv.vtr(67670);
		}
		if (value == PaperSize.A2Paper)
		{
			return jv.vtr(67627);
		}
		if (value == PaperSize.A3Paper)
		{
			return jv.vtr(67624);
		}
		if (value == PaperSize.A3ExtraPaper)
		{
			return jv.vtr(67630);
		}
		if (value == PaperSize.A3ExtraTransversePaper)
		{
			return jv.vtr(67619);
		}
		if (value == PaperSize.A3TransversePaper)
		{
			return jv.vtr(67616);
		}
		if (value == PaperSize.A4Paper)
		{
			return jv.vtr(67621);
		}
		if (value == PaperSize.A4ExtraPaper)
		{
			return jv.vtr(67643);
		}
		if (value == PaperSize.A4PlusPaper)
		{
			return jv.vtr(67640);
		}
		if (value == PaperSize.A4TransversePaper)
		{
			return jv.vtr(67645);
		}
		if (value == PaperSize.A4SmallPaper)
		{
			return jv.vtr(67634);
		}
		if (value == PaperSize.A5Paper)
		{
			return jv.vtr(67639);
		}
		if (value == PaperSize.A5ExtraPaper)
		{
			return jv.vtr(67636);
		}
		if (value == PaperSize.A5TransversePaper)
		{
			return jv.vtr(67593);
		}
		if (value == PaperSize.SuperBPaper)
		{
			return jv.vtr(67598);
		}
		if (value == PaperSize.B4Paper)
		{
			return jv.vtr(67587);
		}
		if (value == PaperSize.B5Paper)
		{
			return jv.vtr(67584);
		}
		if (value == PaperSize.ISOB5ExtraPaper)
		{
			return jv.vtr(67589);
		}
		if (value == PaperSize.JISB5TransversePaper)
		{
			return jv.vtr(67610);
		}
		if (value == PaperSize.CPaper)
		{
			return jv.vtr(67615);
		}
		if (value == PaperSize.DPaper)
		{
			return jv.vtr(67612);
		}
		if (value == PaperSize.Pound10Envelope)
		{
			return jv.vtr(67601);
		}
		if (value == PaperSize.Pound11Envelope)
		{
			return jv.vtr(67606);
		}
		if (value == PaperSize.Pound12Envelope)
		{
			return jv.vtr(68075);
		}
		if (value == PaperSize.Pound14Envelope)
		{
			return jv.vtr(68072);
		}
		if (value == PaperSize.Pound9Envelope)
		{
			return jv.vtr(68077);
		}
		if (value == PaperSize.B4Envelope)
		{
			return jv.vtr(68066);
		}
		if (value == PaperSize.B5Envelope)
		{
			return jv.vtr(68071);
		}
		if (value == PaperSize.B6Envelope)
		{
			return jv.vtr(68068);
		}
		if (value == PaperSize.C3Envelope)
		{
			return jv.vtr(68089);
		}
		if (value == PaperSize.C4Envelope)
		{
			return jv.vtr(68094);
		}
		if (value == PaperSize.C5Envelope)
		{
			return jv.vtr(68083);
		}
		if (value == PaperSize.C6Envelope)
		{
			return jv.vtr(68080);
		}
		if (value == PaperSize.C65Envelope)
		{
			return jv.vtr(68085);
		}
		if (value == PaperSize.DLEnvelope)
		{
			return jv.vtr(68042);
		}
		if (value == PaperSize.InviteEnvelope)
		{
			return jv.vtr(68047);
		}
		if (value == PaperSize.ItalyEnvelope)
		{
			return jv.vtr(68044);
		}
		if (value == PaperSize.MonarchEnvelope)
		{
			return jv.vtr(68033);
		}
		if (value == PaperSize.Envelope634)
		{
			return jv.vtr(68038);
		}
		if (value == PaperSize.EPaper)
		{
			return jv.vtr(68059);
		}
		if (value == PaperSize.ExecutivePaper)
		{
			return jv.vtr(68056);
		}
		if (value == PaperSize.GermanLegalFanfold)
		{
			return jv.vtr(68062);
		}
		if (value == PaperSize.GermanStandardFanfold)
		{
			return jv.vtr(68051);
		}
		if (value == PaperSize.USStandardFanfold)
		{
			return jv.vtr(68048);
		}
		if (value == PaperSize.FolioPaper)
		{
			return jv.vtr(68053);
		}
		if (value == PaperSize.ISOB4)
		{
			return jv.vtr(68010);
		}
		if (value == PaperSize.JapaneseDoublePostcard)
		{
			return jv.vtr(68015);
		}
		if (value == PaperSize.LedgerPaper)
		{
			return jv.vtr(52146);
		}
		if (value == PaperSize.LegalExtraPaper)
		{
			return jv.vtr(68012);
		}
		if (value == PaperSize.LetterExtraPaper)
		{
			return jv.vtr(68001);
		}
		if (value == PaperSize.LetterExtraTransversePaper)
		{
			return jv.vtr(68006);
		}
		if (value == PaperSize.LetterPlusPaper)
		{
			return jv.vtr(68027);
		}
		if (value == PaperSize.LetterTransversePaper)
		{
			return jv.vtr(68024);
		}
		if (value == PaperSize.LetterSmallPaper)
		{
			return jv.vtr(52158);
		}
		if (value == PaperSize.NotePaper)
		{
			return jv.vtr(68029);
		}
		if (value == PaperSize.QuartoPaper)
		{
			return jv.vtr(68018);
		}
		if (value == PaperSize.StatementPaper)
		{
			return jv.vtr(68023);
		}
		if (value == PaperSize.TabloidPaper)
		{
			return jv.vtr(52156);
		}
		if (value == PaperSize.TabloidExtraPaper)
		{
			return jv.vtr(68021);
		}
		// PaperSize.None and any member not listed above fall through to the LetterPaper key, so
		// IsDefaultPaperSize reports the formatted result as default.
		return jv.vtr(27694);
	}

	/// <summary>
	/// Checks nine keys in order and returns the paired function for the first match. Unmatched,
	/// null or differently cased input falls through to TotalsRowFunction.None.
	/// </summary>
	internal static TotalsRowFunction ParseTotalsRowFunction(string value)
	{
		// The keys here and in FormatTotalsRowFunction pair up one for one in the same order:
		// Average, NonEmptyCellCount, CountNumbers, CustomFormula, Maximum, Minimum,
		// StandardDeviation, Sum, Variance.
		if (value == jv.vtr(67978))
		{
			return TotalsRowFunction.Average;
		}
		if (value == jv.vtr(46911))
		{
			return TotalsRowFunction.NonEmptyCellCount;
		}
		if (value == jv.vtr(67970))
		{
			return TotalsRowFunction.CountNumbers;
		}
		if (value == jv.vtr(67992))
		{
			return TotalsRowFunction.CustomFormula;
		}
		if (value == jv.vtr(88422))
		{
			return TotalsRowFunction.Maximum;
		}
		if (value == jv.vtr(88418))
		{
			return TotalsRowFunction.Minimum;
		}
		if (value == jv.vtr(77400))
		{
			return TotalsRowFunction.StandardDeviation;
		}
		if (value == jv.vtr(67985))
		{
			return TotalsRowFunction.Sum;
		}
		if (value == jv.vtr(67989))
		{
			return TotalsRowFunction.Variance;
		}
		// None is the parse fallback, which matches how FormatTotalsRowFunction handles members it
		// does not list.
		return TotalsRowFunction.None;
	}

	/// <summary>
	/// Mirrors ParseTotalsRowFunction, returning the key string for each of the nine listed
	/// functions.
	/// </summary>
	internal static string FormatTotalsRowFunction(TotalsRowFunction value)
	{
		if (value == TotalsRowFunction.Average)
		{
			return jv.vtr(67978);
		}
		if (value == TotalsRowFunction.NonEmptyCellCount)
		{
			return jv.vtr(46911);
		}
		if (value == TotalsRowFunction.CountNumbers)
		{
			return jv.vtr(67970);
		}
		if (value == TotalsRowFunction.CustomFormula)
		{
			return jv.vtr(67992);
		}
		if (value == TotalsRowFunction.Maximum)
		{
			return jv.vtr(88422);
		}
		if (value == TotalsRowFunction.Minimum)
		{
			return jv.vtr(88418);
		}
		if (value == TotalsRowFunction.StandardDeviation)
		{
			return jv.vtr(77400);
		}
		if (value == TotalsRowFunction.Sum)
		{
			return jv.vtr(67985);
		}
		if (value == TotalsRowFunction.Variance)
		{
			return jv.vtr(67989);
		}
		// TotalsRowFunction.None and any unlisted value format to key 53194. Unlike the paper-size
		// fallback, this key is not one of the nine that ParseTotalsRowFunction checks.
		return jv.vtr(53194);
	}
}
