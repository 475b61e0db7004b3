namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Values of the TextAutoNumberScheme setting. Each value is mapped to and from its markup token by the
    /// enum helpers of this namespace.
    /// </summary>
    public enum TextAutoNumberScheme
    {
        None,
        ArabicPeriod,
        AlphaLowCaseBothParentheses,
        AlphaLowCaseRightParenthesis,
        AlphaLowCasePeriod,
        AlphaUpperCaseBothParentheses,
        AlphaUpperCaseRightParenthesis,
        AlphaUpperCasePeriod,
        Arabic1Minus,
        Arabic2Minus,
        ArabicDoubleBytePeriod,
        ArabicDoubleBytePlain,
        ArabicBothParentheses,
        ArabicRightParenthesis,
        ArabicPlain,
        CircleDoubleBytePlain,
        CircleWingdingsBlackPlain,
        CircleWingdingsWhitePlain,
        SimplifiedChinesePeriod,
        SimplifiedChinesePlain,
        TraditionalChinesePeriod,
        TraditionalChinesePlain,
        JapaneseDoubleBytePeriod,
        JapaneseKoreanPeriod,
        JapaneseKoreanPlain,
        Hebrew2Minus,
        HindiAlpha1Period,
        HindiAlphaPeriod,
        HindiNumericalRightParenthesis,
        HindiNumericalPeriod,
        RomanLowCaseBothParentheses,
        RomanLowCaseRightParenthesis,
        RomanLowCasePeriod,
        RomanUpperCaseBothParentheses,
        RomanUpperCaseRightParenthesis,
        RomanUpperCasePeriod,
        ThaiAlphaBothParentheses,
        ThaiAlphaRightParenthesis,
        ThaiAlphaPeriod,
        ThaiNumericalBothParentheses,
        ThaiNumericalRightParenthesis,
        ThaiNumericalPeriod
    }
}
