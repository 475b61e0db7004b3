/*
 * Converts section and numbering enum values to strings and back, for page orientation, chapter
 * separator type and numbering format. Each Format method walks an if/else chain over enum members
 * and returns the string that jv.vtr gives for that member's integer key. The matching Parse
 * method tests the same keys in the same order and returns the first member whose string equals
 * the input. A pair round-trips only while each member uses the same key in both methods, so
 * adding or changing a member means editing both chains together. Input that matches nothing falls
 * to a default at the end of each chain.
 */
using System;

namespace Independentsoft.Office.Word
{
	internal partial class WordEnumUtil
	{
		/// <summary>
		/// Maps Landscape to key 56255 and Portrait to key 56245. ParsePageOrientation compares
		/// against those same two keys, so the two methods must be changed together.
		/// </summary>
		internal static string FormatPageOrientation(Independentsoft.Office.Word.Sections.PageOrientation value)
		{
			// Orientation is decided by two exact equality checks, and no other member gets its
			// own string.
			if (value == Independentsoft.Office.Word.Sections.PageOrientation.Landscape)
			{
				return jv.vtr(56255);
			}
			else if (value == Independentsoft.Office.Word.Sections.PageOrientation.Portrait)
			{
				return jv.vtr(56245);
			}
			// None, and any value outside the two branches (such as an integer cast to the enum),
			// ends here with the string for key 53194. The other Format methods in this class use
			// the same default.
			return jv.vtr(53194);
		}

		/// <summary>
		/// Uses C# string equality, which is ordinal and case-sensitive, so input that differs only
		/// in letter case or surrounding whitespace does not match and yields None. Each test calls
		/// jv.vtr again instead of reusing an earlier result.
		/// </summary>
		internal static Independentsoft.Office.Word.Sections.PageOrientation ParsePageOrientation(string value)
		{
			// Branches are tried in order, so if two keys ever gave equal strings the earlier
			// branch would win. For example, input equal to the string for 56255 returns Landscape
			// without reaching the Portrait test.
			if (value == jv.vtr(56255))
			{
				return Independentsoft.Office.Word.Sections.PageOrientation.Landscape;
			}
			else if (value == jv.vtr(56245))
			{
				return Independentsoft.Office.Word.Sections.PageOrientation.Portrait;
			}
			// Any input matching neither key ends as None instead of throwing. A caller therefore
			// cannot tell an unrecognized string from one that named no orientation.
			return Independentsoft.Office.Word.Sections.PageOrientation.None;
		}

		/// <summary>
		/// Reverse of FormatChapterSeparatorType. Both methods pair the keys 52533, 52495, 52480,
		/// 52505 and 52498 with Colon, EmDash, EnDash, Hyphen and Period, in that order.
		/// </summary>
		internal static Independentsoft.Office.Word.Sections.ChapterSeparatorType ParseChapterSeparatorType(string value)
		{
			// Trace for the string from jv.vtr(52505): the Colon, EmDash and EnDash tests fail,
			// assuming the strings are distinct, and the fourth test returns Hyphen.
			if (value == jv.vtr(52533))
			{
				return Independentsoft.Office.Word.Sections.ChapterSeparatorType.Colon;
			}
			else if (value == jv.vtr(52495))
			{
				return Independentsoft.Office.Word.Sections.ChapterSeparatorType.EmDash;
			}
			else if (value == jv.vtr(52480))
			{
				return Independentsoft.Office.Word.Sections.ChapterSeparatorType.EnDash;
			}
			else if (value == jv.vtr(52505))
			{
				return Independentsoft.Office.Word.Sections.ChapterSeparatorType.Hyphen;
			}
			else if (value == jv.vtr(52498))
			{
				return Independentsoft.Office.Word.Sections.ChapterSeparatorType.Period;
			}
			// No branch checks key 53194, the Format default. Formatting None and parsing the
			// result gives back None only when that string differs from the five matched ones.
			return Independentsoft.Office.Word.Sections.ChapterSeparatorType.None;
		}

		internal static string FormatChapterSeparatorType(Independentsoft.Office.Word.Sections.ChapterSeparatorType value)
		{
			// Example: EmDash fails the Colon test and returns the string for key 52495, which
			// ParseChapterSeparatorType maps back to EmDash.
			if (value == Independentsoft.Office.Word.Sections.ChapterSeparatorType.Colon)
			{
				return jv.vtr(52533);
			}
			else if (value == Independentsoft.Office.Word.Sections.ChapterSeparatorType.EmDash)
			{
				return jv.vtr(52495);
			}
			else if (value == Independentsoft.Office.Word.Sections.ChapterSeparatorType.EnDash)
			{
				return jv.vtr(52480);
			}
			else if (value == Independentsoft.Office.Word.Sections.ChapterSeparatorType.Hyphen)
			{
				return jv.vtr(52505);
			}
			else if (value == Independentsoft.Office.Word.Sections.ChapterSeparatorType.Period)
			{
				return jv.vtr(52498);
			}
			// Reached for None and for any value not listed above, giving the same default string
			// as the other Format methods.
			return jv.vtr(53194);
		}

		/// <summary>
		/// Same pattern as the smaller methods, with one branch per listed NumberingFormat member.
		/// Cost grows with a member's position in the chain, because every earlier comparison runs
		/// first. VietnameseCounting is reached only after all earlier tests fail.
		/// </summary>
		internal static string FormatNumberingFormat(Independentsoft.Office.Word.NumberingFormat value)
		{
			// The member-to-key pairs here must match ParseNumberingFormat one for one. A key
			// changed in only one chain breaks the round trip for that member without any error.
			if (value == Independentsoft.Office.Word.NumberingFormat.Aiueo)
			{  
				return jv.vtr(56204);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.AiueoFullWidth)
			{
				return jv.vtr(56198);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.ArabicAbjad)
			{
				return jv.vtr(56215);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.ArabicAlpha)
			{
				return jv.vtr(56163);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.Bullet)
			{
				return jv.vtr(56191);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.CardinalText)
			{
				return jv.vtr(56176);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.Chicago)
			{
				return jv.vtr(56131);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.ChineseCounting)
			{
				return jv.vtr(56155);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.ChineseCountingThousand)
			{
				return jv.vtr(56107);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.ChineseLegalSimplified)
			{
				return jv.vtr(56115);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.Chosung)
			{
				return jv.vtr(56068);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.Decimal)
			{
				// Decimal uses key 915, well apart from the numbers its neighbours use.
				// ParseNumberingFormat checks the same 915, so both methods must change together
				// if this key moves.
				return jv.vtr(915);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.DecimalEnclosedCircle)
			{
				return jv.vtr(56092);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.DecimalEnclosedCircleChinese)
			{
				return jv.vtr(55526);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.DecimalEnclosedFullstop)
			{
				return jv.vtr(55489);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.DecimalEnclosedParenthesis)
			{
				return jv.vtr(55465);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.DecimalFullWidth)
			{
				return jv.vtr(55484);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.DecimalFullWidthAlternate)
			{
				return jv.vtr(55427);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.DecimalHalfWidth)
			{
				return jv.vtr(55441);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.DecimalZero)
			{
				return jv.vtr(55392);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.Ganada)
			{
				return jv.vtr(55420);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.HebrewNumerals)
			{
				// HebrewNumerals is tested before HebrewAlphabet here and in ParseNumberingFormat.
				// Keeping both chains in the same order makes mismatched keys easier to spot side
				// by side.
				return jv.vtr(55413);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.HebrewAlphabet)
			{
				return jv.vtr(55373);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.Hexadecimal)
			{  
				return jv.vtr(55365);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.HindiConsonants)
			{
				return jv.vtr(55385);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.HindiCounting)
			{
				return jv.vtr(55337);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.HindiNumbers)
			{
				return jv.vtr(55355);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.HindiVowels)
			{
				return jv.vtr(55350);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.IdeographDigital)
			{
				return jv.vtr(55298);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.IdeographEnclosedCircle)
			{
				return jv.vtr(55313);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.IdeographLegalTraditional)
			{
				return jv.vtr(55801);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.IdeographTraditional)
			{
				return jv.vtr(55751);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.IdeographZodiac)
			{
				return jv.vtr(55722);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.IdeographZodiacTraditional)
			{
				return jv.vtr(55738);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.Iroha)
			{
				return jv.vtr(55687);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.IrohaFullWidth)
			{
				return jv.vtr(55705);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.JapaneseCounting)
			{
				return jv.vtr(55658);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.JapaneseDigitalTenThousand)
			{
				return jv.vtr(55673);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.JapaneseLegal)
			{
				// The Korean members follow with keys 55632, 55585, 55603 and 55564, repeated in
				// the same order in the parser.
				return jv.vtr(55622);
			} 
			else if (value == Independentsoft.Office.Word.NumberingFormat.KoreanCounting)
			{
				return jv.vtr(55632);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.KoreanDigital)
			{
				return jv.vtr(55585);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.KoreanDigitalAlternate)
			{
				return jv.vtr(55603);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.KoreanLegal)
			{
				return jv.vtr(55564);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.LowerLetter)
			{
				return jv.vtr(55576);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.LowerRoman)
			{
				return jv.vtr(55572);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.NumberInDash)
			{
				return jv.vtr(55009);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.Ordinal)
			{
				return jv.vtr(55036);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.OrdinalText)
			{
				return jv.vtr(55028);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.RussianLower)
			{
				return jv.vtr(54976);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.RussianUpper)
			{
				return jv.vtr(54995);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.TaiwaneseCounting)
			{
				return jv.vtr(54958);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.TaiwaneseCountingThousand)
			{
				return jv.vtr(54972);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.TaiwaneseDigital)
			{
				return jv.vtr(54938);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.ThaiCounting)
			{
				return jv.vtr(54889);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.ThaiLetters)
			{
				return jv.vtr(54884);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.ThaiNumbers)
			{
				return jv.vtr(54896);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.UpperLetter)
			{
				return jv.vtr(54860);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.UpperRoman)
			{
				return jv.vtr(54872);
			}
			else if (value == Independentsoft.Office.Word.NumberingFormat.VietnameseCounting)
			{
				return jv.vtr(54869);
			}
			
			// None and any unlisted value reach this shared default key 53194. A new enum member
			// without its own branch would be written out as the default string instead of
			// failing.
			return jv.vtr(53194);
		}

		/// <summary>
		/// Inverse of FormatNumberingFormat, using the same member-to-key pairs. Comparison is
		/// ordinal and case-sensitive. Each branch makes one jv.vtr call and one string comparison
		/// before a match or the final None.
		/// </summary>
		internal static Independentsoft.Office.Word.NumberingFormat ParseNumberingFormat(string value)
		{
			// First match wins. Input equal to the string for key 56204 returns Aiueo at once,
			// while input matching only the last key, 54869, is compared against every earlier key
			// before VietnameseCounting is returned.
			if (value == jv.vtr(56204))
			{
				return Independentsoft.Office.Word.NumberingFormat.Aiueo;
			}
			else if (value == jv.vtr(56198))
			{
				return Independentsoft.Office.Word.NumberingFormat.AiueoFullWidth;
			}
			else if (value == jv.vtr(56215))
			{
				return Independentsoft.Office.Word.NumberingFormat.ArabicAbjad;
			}
			else if (value == jv.vtr(56163))
			{
				return Independentsoft.Office.Word.NumberingFormat.ArabicAlpha;
			}
			else if (value == jv.vtr(56191))
			{
				return Independentsoft.Office.Word.NumberingFormat.Bullet;
			}
			else if (value == jv.vtr(56176))
			{
				return Independentsoft.Office.Word.NumberingFormat.CardinalText;
			}
			else if (value == jv.vtr(56131))
			{
				return Independentsoft.Office.Word.NumberingFormat.Chicago;
			}
			else if (value == jv.vtr(56155))
			{
				return Independentsoft.Office.Word.NumberingFormat.ChineseCounting;
			}
			else if (value == jv.vtr(56107))
			{
				return Independentsoft.Office.Word.NumberingFormat.ChineseCountingThousand;
			}
			else if (value == jv.vtr(56115))
			{
				return Independentsoft.Office.Word.NumberingFormat.ChineseLegalSimplified;
			}
			else if (value == jv.vtr(56068))
			{
				return Independentsoft.Office.Word.NumberingFormat.Chosung;
			}
			else if (value == jv.vtr(915))
			{
				// Worked pair: FormatNumberingFormat(Decimal) passes eleven failing tests and
				// returns jv.vtr(915). Parsing that string fails the first eleven tests here,
				// assuming the strings are distinct, and returns Decimal.
				return Independentsoft.Office.Word.NumberingFormat.Decimal;
			}
			else if (value == jv.vtr(56092))
			{
				return Independentsoft.Office.Word.NumberingFormat.DecimalEnclosedCircle;
			}
			else if (value == jv.vtr(55526))
			{
				return Independentsoft.Office.Word.NumberingFormat.DecimalEnclosedCircleChinese;
			}
			else if (value == jv.vtr(55489))
			{
				return Independentsoft.Office.Word.NumberingFormat.DecimalEnclosedFullstop;
			}
			else if (value == jv.vtr(55465))
			{
				return Independentsoft.Office.Word.NumberingFormat.DecimalEnclosedParenthesis;
			}
			else if (value == jv.vtr(55484))
			{
				return Independentsoft.Office.Word.NumberingFormat.DecimalFullWidth;
			}
			else if (value == jv.vtr(55427))
			{
				return Independentsoft.Office.Word.NumberingFormat.DecimalFullWidthAlternate;
			}
			else if (value == jv.vtr(55441))
			{
				return Independentsoft.Office.Word.NumberingFormat.DecimalHalfWidth;
			}
			else if (value == jv.vtr(55392))
			{
				return Independentsoft.Office.Word.NumberingFormat.DecimalZero;
			}
			else if (value == jv.vtr(55420))
			{
				return Independentsoft.Office.Word.NumberingFormat.Ganada;
			}
			else if (value == jv.vtr(55413))
			{
				return Independentsoft.Office.Word.NumberingFormat.HebrewNumerals;
			}
			else if (value == jv.vtr(55373))
			{
				// The order matters only if two keys yield equal strings. Otherwise each input can
				// match at most one branch.
				return Independentsoft.Office.Word.NumberingFormat.HebrewAlphabet;
			}
			else if (value == jv.vtr(55365))
			{
				return Independentsoft.Office.Word.NumberingFormat.Hexadecimal;
			}
			else if (value == jv.vtr(55385))
			{
				return Independentsoft.Office.Word.NumberingFormat.HindiConsonants;
			}
			else if (value == jv.vtr(55337))
			{
				return Independentsoft.Office.Word.NumberingFormat.HindiCounting;
			}
			else if (value == jv.vtr(55355))
			{
				return Independentsoft.Office.Word.NumberingFormat.HindiNumbers;
			}
			else if (value == jv.vtr(55350))
			{
				return Independentsoft.Office.Word.NumberingFormat.HindiVowels;
			}
			else if (value == jv.vtr(55298))
			{
				return Independentsoft.Office.Word.NumberingFormat.IdeographDigital;
			}
			else if (value == jv.vtr(55313))
			{
				return Independentsoft.Office.Word.NumberingFormat.IdeographEnclosedCircle;
			}
			else if (value == jv.vtr(55801))
			{
				return Independentsoft.Office.Word.NumberingFormat.IdeographLegalTraditional;
			}
			else if (value == jv.vtr(55751))
			{
				return Independentsoft.Office.Word.NumberingFormat.IdeographTraditional;
			}
			else if (value == jv.vtr(55722))
			{
				return Independentsoft.Office.Word.NumberingFormat.IdeographZodiac;
			}
			else if (value == jv.vtr(55738))
			{
				return Independentsoft.Office.Word.NumberingFormat.IdeographZodiacTraditional;
			}
			else if (value == jv.vtr(55687))
			{
				return Independentsoft.Office.Word.NumberingFormat.Iroha;
			}
			else if (value == jv.vtr(55705))
			{
				return Independentsoft.Office.Word.NumberingFormat.IrohaFullWidth;
			}
			else if (value == jv.vtr(55658))
			{
				return Independentsoft.Office.Word.NumberingFormat.JapaneseCounting;
			}
			else if (value == jv.vtr(55673))
			{
				return Independentsoft.Office.Word.NumberingFormat.JapaneseDigitalTenThousand;
			}
			else if (value == jv.vtr(55622))
			{
				return Independentsoft.Office.Word.NumberingFormat.JapaneseLegal;
			}
			else if (value == jv.vtr(55632))
			{
				return Independentsoft.Office.Word.NumberingFormat.KoreanCounting;
			} 
			else if (value == jv.vtr(55585))
			{
				return Independentsoft.Office.Word.NumberingFormat.KoreanDigital;
			}
			else if (value == jv.vtr(55603))
			{
				return Independentsoft.Office.Word.NumberingFormat.KoreanDigitalAlternate;
			}
			else if (value == jv.vtr(55564))
			{
				return Independentsoft.Office.Word.NumberingFormat.KoreanLegal;
			}
			else if (value == jv.vtr(55576))
			{
				return Independentsoft.Office.Word.NumberingFormat.LowerLetter;
			}
			else if (value == jv.vtr(55572))
			{
				return Independentsoft.Office.Word.NumberingFormat.LowerRoman;
			}
			else if (value == jv.vtr(55009))
			{
				return Independentsoft.Office.Word.NumberingFormat.NumberInDash;
			}
			else if (value == jv.vtr(55036))
			{
				return Independentsoft.Office.Word.NumberingFormat.Ordinal;
			}
			else if (value == jv.vtr(55028))
			{
				return Independentsoft.Office.Word.NumberingFormat.OrdinalText;
			}
			else if (value == jv.vtr(54976))
			{
				return Independentsoft.Office.Word.NumberingFormat.RussianLower;
			}
			else if (value == jv.vtr(54995))
			{
				return Independentsoft.Office.Word.NumberingFormat.RussianUpper;
			}
			else if (value == jv.vtr(54958))
			{
				return Independentsoft.Office.Word.NumberingFormat.TaiwaneseCounting;
			}
			else if (value == jv.vtr(54972))
			{
				return Independentsoft.Office.Word.NumberingFormat.TaiwaneseCountingThousand;
			}
			else if (value == jv.vtr(54938))
			{
				return Independentsoft.Office.Word.NumberingFormat.TaiwaneseDigital;
			}
			else if (value == jv.vtr(54889))
			{
				return Independentsoft.Office.Word.NumberingFormat.ThaiCounting;
			}
			else if (value == jv.vtr(54884))
			{
				return Independentsoft.Office.Word.NumberingFormat.ThaiLetters;
			}
			else if (value == jv.vtr(54896))
			{
				return Independentsoft.Office.Word.NumberingFormat.ThaiNumbers;
			}
			else if (value == jv.vtr(54860))
			{
				return Independentsoft.Office.Word.NumberingFormat.UpperLetter;
			}
			else if (value == jv.vtr(54872))
			{
				return Independentsoft.Office.Word.NumberingFormat.UpperRoman;
			}
			else if (value == jv.vtr(54869))
			{
				return Independentsoft.Office.Word.NumberingFormat.VietnameseCounting;
			}
			
			// No branch looks for the default key 53194, so the default string and any unmatched
			// string both become None. A caller sees unknown input only as None, never as an
			// exception.
			return Independentsoft.Office.Word.NumberingFormat.None;
		}
	}
}
