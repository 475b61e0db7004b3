/*
 * Translates TextAutoNumberScheme enum values into short camel-case tokens for auto-numbering
 * schemes, for example RomanUpperCasePeriod into romanUcPeriod. The mapping is a single static
 * switch with no state, and any value it does not list falls back to the arabic-period token.
 */
using Independentsoft.Office.Drawing;

internal partial class hb
{
	/// <summary>
	/// Gets the token by matching the value against one case per listed scheme and returning a
	/// literal, so a new TextAutoNumberScheme member also needs a case here or it comes back as
	/// arabicPeriod. Example: CircleWingdingsBlackPlain returns circleNumWdBlackPlain.
	/// </summary>
	internal static string lmr(TextAutoNumberScheme value)
	{
		// There is no default branch, so an unmatched value leaves the switch and reaches the
		// final return.
		switch (value)
		{
			case TextAutoNumberScheme.AlphaLowCaseBothParentheses:
				return "alphaLcParenBoth";

			case TextAutoNumberScheme.AlphaLowCaseRightParenthesis:
				return "alphaLcParenR";

			case TextAutoNumberScheme.AlphaLowCasePeriod:
				return "alphaLcPeriod";

			case TextAutoNumberScheme.AlphaUpperCaseBothParentheses:
				return "alphaUcParenBoth";

			case TextAutoNumberScheme.AlphaUpperCaseRightParenthesis:
				return "alphaUcParenR";

			case TextAutoNumberScheme.AlphaUpperCasePeriod:
				return "alphaUcPeriod";

			case TextAutoNumberScheme.Arabic1Minus:
				return "arabic1Minus";

			case TextAutoNumberScheme.Arabic2Minus:
				return "arabic2Minus";

			case TextAutoNumberScheme.ArabicDoubleBytePeriod:
				return "arabicDbPeriod";

			case TextAutoNumberScheme.ArabicDoubleBytePlain:
				return "arabicDbPlain";

			case TextAutoNumberScheme.ArabicBothParentheses:
				return "arabicParenBoth";

			case TextAutoNumberScheme.ArabicRightParenthesis:
				return "arabicParenR";

			case TextAutoNumberScheme.ArabicPeriod:
				return "arabicPeriod";

			case TextAutoNumberScheme.ArabicPlain:
				return "arabicPlain";

			case TextAutoNumberScheme.CircleDoubleBytePlain:
				return "circleNumDbPlain";

			case TextAutoNumberScheme.CircleWingdingsBlackPlain:
				return "circleNumWdBlackPlain";

			case TextAutoNumberScheme.CircleWingdingsWhitePlain:
				return "circleNumWdWhitePlain";

			// The East Asian schemes share the ea1 prefix, then a script code, then the suffix
			// Period or Plain, such as TraditionalChinesePlain to ea1ChtPlain.
			case TextAutoNumberScheme.SimplifiedChinesePeriod:
				return "ea1ChsPeriod";

			case TextAutoNumberScheme.SimplifiedChinesePlain:
				return "ea1ChsPlain";

			case TextAutoNumberScheme.TraditionalChinesePeriod:
				return "ea1ChtPeriod";

			case TextAutoNumberScheme.TraditionalChinesePlain:
				return "ea1ChtPlain";

			case TextAutoNumberScheme.JapaneseDoubleBytePeriod:
				return "ea1JpnChsDbPeriod";

			case TextAutoNumberScheme.JapaneseKoreanPeriod:
				return "ea1JpnKorPeriod";

			case TextAutoNumberScheme.JapaneseKoreanPlain:
				return "ea1JpnKorPlain";

			case TextAutoNumberScheme.Hebrew2Minus:
				return "hebrew2Minus";

			case TextAutoNumberScheme.HindiAlpha1Period:
				return "hindiAlpha1Period";

			case TextAutoNumberScheme.HindiAlphaPeriod:
				return "hindiAlphaPeriod";

			case TextAutoNumberScheme.HindiNumericalRightParenthesis:
				return "hindiNumParenR";

			case TextAutoNumberScheme.HindiNumericalPeriod:
				return "hindiNumPeriod";

			case TextAutoNumberScheme.RomanLowCaseBothParentheses:
				return "romanLcParenBoth";

			case TextAutoNumberScheme.RomanLowCaseRightParenthesis:
				return "romanLcParenR";

			case TextAutoNumberScheme.RomanLowCasePeriod:
				return "romanLcPeriod";

			case TextAutoNumberScheme.RomanUpperCaseBothParentheses:
				return "romanUcParenBoth";

			case TextAutoNumberScheme.RomanUpperCaseRightParenthesis:
				return "romanUcParenR";
			case TextAutoNumberScheme.RomanUpperCasePeriod:
				return "romanUcPeriod";

			case TextAutoNumberScheme.ThaiAlphaBothParentheses:
				return "thaiAlphaParenBoth";

			case TextAutoNumberScheme.ThaiAlphaRightParenthesis:
				return "thaiAlphaParenR";

			case TextAutoNumberScheme.ThaiAlphaPeriod:
				return "thaiAlphaPeriod";

			case TextAutoNumberScheme.ThaiNumericalBothParentheses:
				return "thaiNumParenBoth";

			case TextAutoNumberScheme.ThaiNumericalRightParenthesis:
				return "thaiNumParenR";

			case TextAutoNumberScheme.ThaiNumericalPeriod:
				return "thaiNumPeriod";
		}

		// Reached for any value without a case, including an integer cast to the enum outside its
		// members. The result is identical to ArabicPeriod's, so callers cannot tell the two apart
		// from the string.
		return "arabicPeriod";
	}
}
