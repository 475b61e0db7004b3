/*
 * Numbering formats for list levels and numbers, sixty members listed mostly alphabetically; a
 * zero-initialized value is Aiueo, not None or Decimal.
 */
using System;

namespace Independentsoft.Office.Word
{
	/// <summary>
	///  Numbering format that shall be applied to a list level or actual numbering value.
	/// </summary>
    public enum NumberingFormat
    {
        Aiueo,
        AiueoFullWidth,
        ArabicAbjad,
        ArabicAlpha,
        Bullet,
        CardinalText,
        Chicago,
        ChineseCounting,
        ChineseCountingThousand,
        ChineseLegalSimplified,
        Chosung,
        /// <summary>
        /// Decimal sits at ordinal eleven, so any stored numeric value shifts if a member is
        /// inserted above it.
        /// </summary>
        Decimal,
        DecimalEnclosedCircle,
        DecimalEnclosedCircleChinese,
        DecimalEnclosedFullstop,
        DecimalEnclosedParenthesis,
        DecimalFullWidth,
        DecimalFullWidthAlternate,
        DecimalHalfWidth,
        DecimalZero,
        Ganada,
        HebrewNumerals,
        HebrewAlphabet,
        Hexadecimal,
        HindiConsonants,
        HindiCounting,
        HindiNumbers,
        HindiVowels,
        IdeographDigital,
        IdeographEnclosedCircle,
        IdeographLegalTraditional,
        IdeographTraditional,
        IdeographZodiac,
        IdeographZodiacTraditional,
        Iroha,
        IrohaFullWidth,
        JapaneseCounting,
        JapaneseDigitalTenThousand,
        JapaneseLegal,
        KoreanCounting,
        KoreanDigital,
        KoreanDigitalAlternate,
        KoreanLegal,
        LowerLetter,
        LowerRoman,
        /// <summary>
        /// None falls mid-list at ordinal 45, between LowerRoman and NumberInDash, so it is neither
        /// the first nor the last member.
        /// </summary>
        None,
        NumberInDash,
        Ordinal,
        OrdinalText,
        RussianLower,
        RussianUpper,
        TaiwaneseCounting,
        TaiwaneseCountingThousand,
        TaiwaneseDigital,
        ThaiCounting,
        ThaiLetters,
        ThaiNumbers,
        UpperLetter,
        UpperRoman,
        /// <summary>
        /// VietnameseCounting is the last member, at ordinal 59.
        /// </summary>
        VietnameseCounting
    }
}
