/*
 * Calendar choices for custom markup dates; the zero default is Gregorian, and None sits last at
 * ordinal ten.
 */
namespace Independentsoft.Office.Word.CustomMarkup
{
	public enum CalendarType
    {
        Gregorian,
        GregorianTransliteratedEnglish,
        GregorianTransliteratedFrench,
        Hebrew,
        Hijri,
        JapaneseEmperorEra,
        KoreanTangunEra,
        SakaEra,
        Taiwan,
        Thai,
        None
    }
}
