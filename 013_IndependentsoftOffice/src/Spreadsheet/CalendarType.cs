namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Twelve calendars from Gregorian (0) to Thai (11), then None (12); the six Gregorian variants
    /// occupy values 0 to 5.
    /// </summary>
    public enum CalendarType
    {
        Gregorian,
        GregorianArabic,
        GregorianMiddleEastFrench,
        GregorianUS,
        GregorianTransliteratedEnglish,
        GregorianTransliteratedFrench,
        Hebrew,
        Hijri,
        JapaneseEmperorEra,
        KoreanTangunEra,
        TaiwanEra,
        Thai,
        None
    }
}
