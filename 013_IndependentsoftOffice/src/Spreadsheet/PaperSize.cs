/*
 * Lists paper and envelope sizes with implicit values in declaration order, so LetterPaper is 0,
 * A4Paper is 13 and None is 66.
 */
namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of standard paper sizes.  
    /// </summary>
    public enum PaperSize
    {
        LetterPaper,
        LegalPaper,
        StandardPaper10x11,
        StandardPaper10x14,
        StandardPaper11x17,
        StandardPaper15x11,
        StandardPaper9x11,
        SuperAPaper,
        /// <summary>
        /// The A-series sizes run from A2Paper at 8 to A5TransversePaper at 20; reordering them
        /// changes the integer of every later member.
        /// </summary>
        A2Paper,
        A3Paper,
        A3ExtraPaper,
        A3ExtraTransversePaper,
        A3TransversePaper,
        A4Paper,
        A4ExtraPaper,
        A4PlusPaper,
        A4TransversePaper,
        A4SmallPaper,
        A5Paper,
        A5ExtraPaper,
        A5TransversePaper,
        SuperBPaper,
        B4Paper,
        B5Paper,
        ISOB5ExtraPaper,
        JISB5TransversePaper,
        CPaper,
        DPaper,
        /// <summary>
        /// Envelope members start here at 28 and run to Envelope634 at 45, and each has Envelope in
        /// its name.
        /// </summary>
        Pound10Envelope,
        Pound11Envelope,
        Pound12Envelope,
        Pound14Envelope,
        Pound9Envelope,
        B4Envelope,
        B5Envelope,
        B6Envelope,
        C3Envelope,
        C4Envelope,
        C5Envelope,
        C6Envelope,
        C65Envelope,
        DLEnvelope,
        InviteEnvelope,
        ItalyEnvelope,
        MonarchEnvelope,
        Envelope634,
        EPaper,
        ExecutivePaper,
        GermanLegalFanfold,
        GermanStandardFanfold,
        USStandardFanfold,
        FolioPaper,
        ISOB4,
        JapaneseDoublePostcard,
        LedgerPaper,
        LegalExtraPaper,
        LetterExtraPaper,
        LetterExtraTransversePaper,
        LetterPlusPaper,
        LetterTransversePaper,
        LetterSmallPaper,
        NotePaper,
        QuartoPaper,
        StatementPaper,
        TabloidPaper,
        TabloidExtraPaper,
        None,
    }
}
